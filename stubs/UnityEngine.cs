// Stand-in for the Unity engine: the members the game and its start call, and a loop that steps the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new();
    public static Dictionary<IEnumerator, float> coroutines = new();

    public static void Clear()
    {
        objects.Clear();
        coroutines.Clear();
        SceneManagement.SceneManager.loadedScene = null;
        Time.time = 0;
    }

    public static void Step(int steps = 1)
    {
        for (int i = 0; i < steps; i++)
        {
            foreach (GameObject gameObject in objects)
            {
                if (!gameObject.started)
                {
                    gameObject.started = true;
                    gameObject.SendMessage("Start");
                }
                gameObject.SendMessage("FixedUpdate");
            }
            Time.time += Time.deltaTime;
            foreach (var coroutine in coroutines.Where(c => c.Value <= Time.time).ToList())
            {
                Resume(coroutine.Key);
            }
        }
    }

    internal static void Resume(IEnumerator coroutine)
    {
        coroutines.Remove(coroutine);
        if (coroutine.MoveNext())
        {
            coroutines[coroutine] = Time.time + (coroutine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }
}

public class GameObject
{
    public string tag;
    public Transform transform = new();
    internal List<Component> components = new();
    internal bool started;

    /// <summary>
    /// The name argument is ignored in this stub, unlike Unity, where it becomes the object's name.
    /// </summary>
    public GameObject(string name) => Engine.objects.Add(this);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

    /// <summary>
    /// A message no component handles is skipped silently here; Unity by default logs an error when
    /// nothing receives it.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                ?.Invoke(component, value == null ? null : new[] { value });
        }
    }
}

public class Component
{
    /// <summary>
    /// Makes an empty object copying only the tag, whereas Unity clones the object with all its
    /// components.
    /// </summary>
    public static GameObject Instantiate(GameObject original) => new GameObject(null) { tag = original.tag };
    public static void Destroy(GameObject obj, float t = 0) => Engine.Resume(Destroying(obj, t));

    static IEnumerator Destroying(GameObject obj, float t)
    {
        yield return new WaitForSeconds(t);
        Engine.objects.Remove(obj);
    }

    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public class Transform { public Vector3 position; }

public struct Vector3
{
    public float x, y, z;

    public static float Distance(Vector3 a, Vector3 b) => new System.Numerics.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length();

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float f = MathF.Min(1, maxDistanceDelta / Distance(current, target));
        return new Vector3 { x = current.x + (target.x - current.x) * f, y = current.y + (target.y - current.y) * f, z = current.z + (target.z - current.z) * f };
    }
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class SpriteRenderer : Component { public bool flipX; }
public class Collider2D : Component { }
public class Collision2D { public GameObject gameObject; }
public struct Color { public static Color green, yellow; }

/// <summary>
/// deltaTime is fixed at 0.02 here; in Unity it is each frame's measured time.
/// </summary>
public static class Time { public static float deltaTime = 0.02f, time; }

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Application
{
    public static bool hasQuit;
    /// <summary>
    /// Only sets hasQuit in this stub, where Unity closes the running player.
    /// </summary>
    public static void Quit() => hasQuit = true;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// Draws nothing in this stub, unlike Unity, which draws in the Scene view; DrawWireSphere
    /// below is empty likewise.
    /// </summary>
    public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}

public static class Gizmos
{
    public static Color color;
    public static void DrawWireSphere(Vector3 center, float radius) { }
}
