// Test helper: the game started once, as the Player starts it, played through the Player's commands.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ByName", "Tests")]

/// <summary>Runs the test classes in one order, so that a run repeats (the game is one world, and chance starts at seed 0).</summary>
public class ByName : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
    }
}

static class Play
{
    public static readonly List<string> Printed = new List<string>();

    static Play()
    {
        Engine.Output = Printed.Add;
        Program.Boot();
        Engine.Wait(6);
    }

    /// <summary>Carries out Player commands in this run.</summary>
    public static void Run(params string[] commands)
    {
        foreach (string c in commands) Program.Do(c);
    }

    /// <summary>Loads a scene as the game's LoadLevel does, then runs its first frame; chance starts over.</summary>
    public static void Scene(string name)
    {
        UnityEngine.Random.seed = 0;
        Engine.Load(name);
        Engine.Frame();
    }

    /// <summary>Enters a menu scene with the music as the menus leave it (not in game, not paused).</summary>
    public static void Menu(string scene, string mode = "Classic", int sound = 2)
    {
        Music.instance.isInGame = false;
        Music.instance.pause = false;
        PlayerPrefs.SetString("Mode", mode);
        PlayerPrefs.SetInt("BoutonSons", sound);
        Scene(scene);
    }

    /// <summary>Enters a world in a mode, as level choice does, with the sound setting given.</summary>
    public static void World(string world, string mode = "Classic", int sound = 2)
    {
        PlayerPrefs.SetString("Mode", mode);
        PlayerPrefs.SetInt("BoutonSons", sound);
        Scene(world);
    }

    /// <summary>The loose animals of one colour ("Droit" or "Gauche", or "" for both).</summary>
    public static GameObject[] Loose(string side = "")
    {
        return GameObject.FindGameObjectsWithTag("HorsEnclos").Where(a => a.name.StartsWith("Animal" + side)).ToArray();
    }

    /// <summary>Waits until a loose healthy animal of that colour stands clear of the others (so that a press takes it), and returns it.</summary>
    public static GameObject NextLoose(string side)
    {
        for (int i = 0; i < 20 * 60 && !Loose(side).Any(Takeable); i++) Engine.Frame();
        return Loose(side).FirstOrDefault(Takeable) ?? throw new InvalidOperationException("no loose animal " + side);
    }

    static bool Takeable(GameObject animal)
    {
        Vector3 p = animal.transform.position;
        return animal.GetComponent<Seek>() == null && !animal.GetComponent<ControlAnimal>().isGeler && Math.Abs(p.y) < 4.2f
            && Loose().All(other => other == animal || Vector3.Distance(other.transform.position, p) > 1);
    }

    /// <summary>Waits until an object of that name shows up, and returns it.</summary>
    public static GameObject Await(string name, float seconds = 40)
    {
        for (int i = 0; i < seconds * 60 && !GameObject.Find(name); i++) Engine.Frame();
        return GameObject.Find(name);
    }

    /// <summary>The round's score as the HUD shows it.</summary>
    public static int Score() { return int.Parse(GameObject.Find("HUD/ScoreCurrent").guiText.text); }

    /// <summary>Whether the object's collider takes taps.</summary>
    public static bool Clickable(string name)
    {
        return GameObject.Find(name).GetComponent<Collider>().enabled;
    }

    /// <summary>The look line of the object at this path, or null when it shows nothing.</summary>
    public static string Shown(string path)
    {
        return Engine.Look().FirstOrDefault(l => l.StartsWith(path + " ("));
    }

    /// <summary>Runs the Player as a new process with these commands and returns what it printed.</summary>
    public static string[] NewRun(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process p = Process.Start(start);
        p.StandardInput.Write(string.Join("\n", commands) + "\n");
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }
}
