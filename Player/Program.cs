// The Player: does the engine host's part. It registers the scenes and prefabs, loads Intro, runs
// frames, takes the player's commands from standard input and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Set by Boot so that later calls return at once.
    /// </summary>
    static bool booted;

    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.Quitted && (line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>Registers the scenes and loads the first one, once a run.</summary>
    public static void Boot()
    {
        if (booted) return;
        booted = true;
        Scenes.Register();
        Engine.Load("Intro");
    }

    /// <summary>Carries out one command line: wait, tap, click, drag, key, friends, look.</summary>
    public static void Do(string line)
    {
        // The words are used for matching; rest, below, keeps the inner spaces.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are skipped.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // "tap Main Camera" gives rest "Main Camera", so names with spaces still work.
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "0.5" parse the same on any machine locale.
                Engine.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "tap":
            case "click":
                Press(rest, words[0] == "click");
                break;
            case "drag":
                Drag(words[1], words[2]);
                break;
            case "key":
                // The key name is parsed ignoring case, so "key escape" works; two frames let the
                // key be seen.
                Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                Engine.Frame();
                Engine.Frame();
                break;
            case "friends":
                // This replaces the list; "friends" alone leaves it empty.
                FB.PickedFriends = words.Skip(1).ToArray();
                break;
            case "look":
                foreach (string shown in Engine.Look()) Console.WriteLine(shown);
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static GameObject Named(string name)
    {
        GameObject go = GameObject.Find(name);
        if (!go) Console.WriteLine("nothing named " + name);
        return go;
    }

    static void Press(string name, bool ngui)
    {
        GameObject go = Named(name);
        if (!go) return;
        Vector3 point = Engine.ScreenPoint(go);
        // Press and release go on separate frames at the same point; click passes true for the
        // NGUI path.
        Engine.Pointer(true, point, ngui);
        Engine.Frame();
        Engine.Pointer(false, point, ngui);
        Engine.Frame();
    }

    static void Drag(string name, string target)
    {
        GameObject from = Named(name), to = Named(target);
        if (!from || !to) return;
        Vector3 start = Engine.ScreenPoint(from), end = Engine.ScreenPoint(to);
        Engine.Pointer(true, start);
        Engine.Frame();
        // Ten steps at i/10 of the way, the last one equal to end; from x 0 to x 5, the steps are
        // 0.5, 1, and so on to 5.
        for (int i = 1; i <= 10; i++)
        {
            Engine.Pointer(true, start + (end - start) * (i / 10f));
            Engine.Frame();
        }
        Engine.Pointer(false, end);
        Engine.Frame();
    }
}
