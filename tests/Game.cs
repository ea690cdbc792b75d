// Starts the game the way the player does, from empty prefs and a seeded Random, and reads what
// the user would see. The engine stand-in is one static world, so tests run one at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly List<string> Printed = new List<string>();

    protected GameTest()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        Engine.Print = Printed.Add;
        Player.Start();
    }

    /// <summary>A script that threw fails the test, though the engine went on.</summary>
    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
    }

    /// <summary>The menu, as the splash loads it.</summary>
    protected void Menu()
    {
        Engine.LoadScene(1);
        Engine.Frame();
    }

    /// <summary>The run, reached from the menu's Play button and its loading page; setup runs on the menu first.</summary>
    protected CarMovement Run(Action setup = null)
    {
        Menu();
        setup?.Invoke();
        Tap("Play");
        Engine.Run(1.2f);
        Assert.Contains("scene 2 loaded", Printed);
        Engine.Frame();
        return Find<CarMovement>();
    }

    protected CarMovement Drive()
    {
        var car = Run();
        Tap("TapToStart");
        return car;
    }

    /// <summary>
    /// Drives on, tilting into the lane of the nearest copy of that pickup ahead as the traffic
    /// generator sends them, buying a continue when the time runs out, until the car has taken
    /// what it needs.
    /// </summary>
    protected static void Chase(CarMovement car, string pickup, Func<bool> taken)
    {
        for (float time = 0; !taken(); time += 1 / 60f)
        {
            Assert.True(time < 120, pickup + " never taken");
            if (Shown("ContinueOffer"))
                Tap("BuyContinue");
            var next = Copies(pickup).Where(p => p.activeSelf && p.transform.position.z > car.transform.position.z - 1).OrderBy(p => p.transform.position.z).FirstOrDefault();
            float lane = next == null ? 0 : next.transform.position.x;
            Input.acceleration = new Vector3(Mathf.Clamp((lane - car.transform.position.x) * 2, -1, 1), 0, 0);
            Engine.Frame();
        }
    }

    protected static void Tap(string name)
    {
        Assert.True(Player.Tap(name), "could not tap " + name);
    }

    protected static GameObject Obj(string name) => Engine.Objects.First(go => !go.instantiated && go.name == name);

    protected static string Text(string name) => Obj(name).GetComponent<Text>().text;

    protected static bool Shown(string name) => Obj(name).activeInHierarchy;

    protected static T Find<T>() where T : Component => Engine.Objects.Select(go => go.GetComponent<T>()).First(c => c != null);

    protected static IEnumerable<GameObject> Copies(string name) => Engine.Objects.Where(go => go.name == name + "(Clone)");

    protected static int Int(string key) => PlayerPrefs.GetInt(key);

    /// <summary>Seconds since the game's fixed epoch, as DataManager and the spinner count them.</summary>
    protected static int Now => (int)(DateTime.UtcNow - new DateTime(2016, 6, 28, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
}
