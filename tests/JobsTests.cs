/*
 * Drives the game through Example's level builders and Engine.Step, then checks scenes, animator
 * bools, positions, the static counters and the posted score. Jefe sets the boss's static life and
 * both damage flags before NivelJefe runs its first step. Tras brackets a delayed effect between
 * five steps before and five after a given count, measured from the current time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Example;

// One class: the tests share the game's statics.
public class JobsTests
{
    // Not done 5 steps before `pasos`, done 5 after.
    static void Tras(int pasos, Func<bool> hecho)
    {
        // For Tras(50, …) the checks fall 45 and 55 steps on, 0.9 s and 1.1 s later.
        Engine.Step(pasos - 5);
        Assert.False(hecho());
        Engine.Step(10);
        Assert.True(hecho());
    }

    static zombieBossController Jefe(float vida = 100, bool boost = false, bool active = false)
    {
        // These are statics, so each boss level must set them, or the previous test's values carry
        // over.
        zombieBossController.ZombieactualLife = vida;
        CharacterController2D.DamageBoost = boost;
        CharacterController2D.DamageActive = active;
        return NivelJefe();
    }

    [Fact]
    public void MenuStartsTheGameAndQuits()
    {
        var menu = Menu();
        menu.IniciarJuego("ZombieMap");
        // Menu makes two objects, so a count of 3 means IniciarJuego added exactly one.
        Assert.True(SceneManager.loadedScene == "ZombieMap" && Engine.objects.Count == 3);
        Tras(400, () => !Engine.objects.Contains(menu.gameObject));
        menu.Salir();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void ZombieChasesPlayersInSightAndGoesBackWithNone()
    {
        var zombie = NivelZombies()[0];
        // At 100 every player is out of the radius of 5; at 0 and 6 they are 3 units away, on
        // either side of the zombie at x = 3.
        foreach (float x in new[] { 100f, 0f, 6f })
        {
            // The first three objects are the players, which NivelZombies creates first after
            // Clear.
            Engine.objects.GetRange(0, 3).ForEach(jugador => jugador.transform.position.x = x);
            Engine.Step(2);
            Assert.Equal(x != 100, Animado(zombie, "Run"));
            Assert.Equal(x != 6, zombie.GetComponent<SpriteRenderer>().flipX);
            // Speed 2 over two 0.02 s steps moves 0.08: toward 0 the zombie goes 3 → 2.92, toward
            // 6 back to 3, and with no one in sight it stays at its start.
            Assert.Equal(x == 0 ? 2.92f : 3, zombie.transform.position.x, 4);
        }
    }

    [Fact]
    public void BulletsKillZombiesAndTheTenthClearsTheLevel()
    {
        // Reset because other tests in this class change these statics.
        ContaZombies.contadorValue = 10;
        ContaZombies.puntos = 0;
        zombieBossController.ZombieactualLife = 100;
        var zombies = NivelZombies();
        var zombie = zombies[0];
        Disparar(zombie, 9);
        Assert.False(Animado(zombie, "Dead"));
        Disparar(zombie, 1);
        Disparar(zombie, 1, "Untagged");
        // Ten hits kill: the count drops 10 → 9, points rise by 100 and the counter reads 9 / 10;
        // the Untagged hit must change none of it.
        Assert.True(zombie.ZombieHp == 0 && ContaZombies.contadorValue == 9 && ContaZombies.puntos == 100 && zombie.contador.text == "9 / 10" && Animado(zombie, "Dead"));
        Tras(50, () => !Engine.objects.Contains(zombie.gameObject));
        // Ten hits on every zombie, the dead one included, must load MiddleMap.
        zombies.ForEach(otro => Disparar(otro, 10));
        Assert.Equal("MiddleMap", SceneManager.loadedScene);
        // The next zombie level, with the counters left as they are, must load bossmap within its
        // first step.
        NivelZombies();
        Assert.Equal("bossmap", SceneManager.loadedScene);
    }

    [Fact]
    public void BossChasesThePlayerAndBulletsTakeItsLife()
    {
        foreach (bool boost in new[] { false, true })
        {
            var jefe = Jefe(100, boost);
            Assert.True(Animado(jefe, "Run") && jefe.GetComponent<SpriteRenderer>().flipX && jefe.transform.position.x < 4);
            Disparar(jefe, 1);
            // One hit from 100 life leaves 0.99 of the bar without the boost and −99 with it.
            Assert.Equal(boost ? -99 : 0.99f, jefe.lifeBar.fillAmount, 4);
        }
    }

    [Fact]
    public void TheBossKilledEndsTheGameAndPostsThePoints()
    {
        new ScoreBoardServer(ScoreBoard);
        var salida = new StringWriter();
        // Console is redirected because Debug.Log writes there, where the board line is matched.
        Console.SetOut(salida);
        ContaZombies.puntos = 0;
        var jefe = Jefe(1);
        Disparar(jefe, 2);
        // Two hits on 1 life must kill the boss and leave 3000 points.
        Assert.True(ContaZombies.puntos == 3000 && Animado(jefe, "Dead"));
        Tras(50, () => SceneManager.loadedScene == "TheEnd1");
        while (Engine.coroutines.Count > 0)
        {
            Engine.Step();
        }
        Assert.Matches("puntuaciones: .*3000", salida.ToString());
    }

    [Fact]
    public void TheBossCatchesThePlayerUnlessDamageActive()
    {
        foreach (bool active in new[] { true, false })
        {
            var jefe = Jefe(active: active);
            // Engine.objects[0] is the player, which NivelJefe creates first.
            jefe.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Engine.objects[0] });
            Engine.Step(55);
            Assert.True(SceneManager.loadedScene == (active ? null : "Dialogue") && Animado(jefe, "Run") == active);
        }
    }
}
