// The start: plays the engine's part, building each level and calling the game's scripts.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// The ScoreBoardServer that Main starts listens here, and the boss's ScoreBoardController
    /// posts here, so both read this one value.
    /// </summary>
    public const string ScoreBoard = "http://127.0.0.1:8090/";

    public static void Main()
    {
        // Started before any level, so a score posted during the boss level has a listener.
        new ScoreBoardServer(ScoreBoard);
        var menu = Menu();
        menu.IniciarJuego("ZombieMap");

        var zombies = NivelZombies();
        // 24 steps of 0.02 s advance time 0.48 s before the zombies with Run set are counted.
        Engine.Step(24);
        Console.WriteLine("zombies corriendo: " + zombies.FindAll(zombie => Animado(zombie, "Run")).Count);
        // Each zombie takes as many hits as its ZombieHp, read once before any hit lands.
        zombies.ForEach(zombie => Disparar(zombie, zombie.ZombieHp));
        Console.WriteLine(zombies[0].contador.text + ", escena: " + SceneManager.loadedScene);

        var jefe = NivelJefe();
        // The hit count is the static ZombieactualLife as it stands now, truncated to int.
        Disparar(jefe, (int)zombieBossController.ZombieactualLife);
        // Steps until no coroutine is pending, so delayed destroys and any request still being
        // polled finish before the result line.
        while (Engine.coroutines.Count > 0)
        {
            Engine.Step();
        }
        Console.WriteLine("vida: " + jefe.lifeBar.fillAmount + ", escena: " + SceneManager.loadedScene + ", puntos: " + ContaZombies.puntos);
        menu.Salir();
    }

    /// <summary>
    /// Reads a bool from the object's Animator; a parameter never set reads false, and an object
    /// with no Animator throws.
    /// </summary>
    public static bool Animado(Component objeto, string estado) => objeto.GetComponent<Animator>().GetBool(estado);

    public static void Disparar(Component blanco, int balas, string tag = "bullet")
    {
        for (int i = 0; i < balas; i++)
        {
            // Each hit is a new GameObject named bala with a Collider2D and the given tag, sent to
            // every component of the target; the bullet objects also join Engine.objects and stay
            // there.
            blanco.gameObject.SendMessage("OnTriggerEnter2D", new GameObject("bala") { tag = tag }.AddComponent<Collider2D>());
        }
    }

    public static controlador Menu()
    {
        // Clearing first drops any earlier level's objects, coroutines, scene and time.
        Engine.Clear();
        var menu = new GameObject("menu").AddComponent<controlador>();
        menu.EnrtySound = new GameObject("EntrySound");
        return menu;
    }

    static GameObject Personaje(string tag, float x)
    {
        var personaje = new GameObject(tag) { tag = tag };
        // Assigning x in place works because position is a public field of Transform; y and z stay
        // 0, so distances run along one axis.
        personaje.transform.position.x = x;
        return personaje;
    }

    static T Enemigo<T>(float x) where T : Component, new()
    {
        // Every enemy gets the Animator and SpriteRenderer that Animado and the tests read.
        var enemigo = Personaje("enemigo", x);
        enemigo.AddComponent<Animator>();
        enemigo.AddComponent<SpriteRenderer>();
        return enemigo.AddComponent<T>();
    }

    // Each level runs its first step.
    public static List<ZombieController> NivelZombies()
    {
        Engine.Clear();
        Personaje("Player", 0);
        Personaje("drake", 1);
        Personaje("paco", 2);
        var contador = new GameObject("contador").AddComponent<Text>();
        var zombies = new List<ZombieController>();
        // Ten zombies at x = 3, 6, …, 30, all sharing one Text counter.
        for (int i = 1; i <= 10; i++)
        {
            var zombie = Enemigo<ZombieController>(3 * i);
            zombie.visionRadius = 5;
            zombie.speed = 2;
            zombie.contador = contador;
            zombies.Add(zombie);
        }
        Engine.Step();
        return zombies;
    }

    public static zombieBossController NivelJefe()
    {
        Engine.Clear();
        Personaje("Player", 0);
        // The boss starts at x = 4, four units from the player at 0.
        var jefe = Enemigo<zombieBossController>(4);
        jefe.visionRadius = 6;
        jefe.speed = 1.5f;
        jefe.maxLife = 100;
        jefe.lifeBar = new GameObject("lifeBar").AddComponent<Image>();
        jefe.ScoreBoard = new GameObject("ScoreBoard").AddComponent<ScoreBoardController>();
        jefe.ScoreBoard.url = ScoreBoard;
        Engine.Step();
        return jefe;
    }
}
