using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh on its own data folder; the engine is one per process.</summary>
public abstract class Game : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "pong-tests-" + Guid.NewGuid().ToString("N"));

    protected Game()
    {
        Environment.SetEnvironmentVariable("PONG_DATA", folder);
        UnityEngine.Random.InitState(1);
        Host.Output = new StringWriter();
        Host.Start();
    }

    public void Dispose() => Directory.Delete(folder, true);

    protected static GameObject Obj(string name) => Host.Objects[name];
    protected static T Get<T>(string name) => Host.Objects[name].GetComponent<T>();
    /// <summary>An object's x, to the hundredth.</summary>
    protected static double X(string name) => Math.Round(Obj(name).transform.position.x, 2);
    protected static Node Tree(string name) => Host.Data.nodes.Find(n => n.name == name);
    /// <summary>Typed commands; none may fail or end the game.</summary>
    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.True(Host.Run(line));
            Assert.DoesNotContain("error:", Host.Output.ToString());
        }
    }

    /// <summary>Puts the ball where it goes next, moving that way, and runs a few frames.</summary>
    protected static void Send(float x, float y, float vy)
    {
        Obj("Ball").transform.position = new Vector3(x, y);
        Get<Rigidbody2D>("Ball").velocity = new Vector2(0, vy);
        Run("wait 0.1");
    }

    /// <summary>Waits while keeping the ball in play, away from the lines; stops early once done.</summary>
    protected static void Rally(float seconds, Func<bool> done = null)
    {
        for (float t = 0; t < seconds && done?.Invoke() != true; t += 0.25f)
        {
            Obj("Ball").transform.position = Vector3.zero;
            Run("wait 0.25");
        }
    }

    /// <summary>Opens a scene with the menu's button for it, as a user does.</summary>
    protected static void Open(string button) => Run("click GameManager " + button, "wait 1.1");

    /// <summary>A new object holding T with the DataHolder asset, woken as a scene object is.</summary>
    protected static T Wake<T>(Action<T> setup = null) where T : MonoBehaviour
    {
        GameObject gameObject = new GameObject(typeof(T).Name, typeof(T));
        gameObject.SetActive(false);
        T component = gameObject.GetComponent<T>();
        typeof(T).GetField("dataHolder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, Host.Data);
        setup?.Invoke(component);
        gameObject.SetActive(true);
        return component;
    }

    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
}
