// Test helper: the game started once, as the Player starts it, played through the Player's commands.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

    /// <summary>Loads a scene as the game's LoadLevel does, then runs its first frame.</summary>
    public static void Scene(string name)
    {
        Engine.Load(name);
        Engine.Frame();
    }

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
