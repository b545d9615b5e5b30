// The scenes and prefabs that the engine would load, built by name: the objects that the scripts look
// up or that the player touches, with the components and inspector values that they read. No art: a
// sprite is a name, a sound a name and a length.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    public static void Register()
    {
        Engine.Scenes["Intro"] = Intro;
        Engine.Scenes["Accueil"] = Accueil;
    }

    // ---- helpers ----

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null, int layer = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        go.layer = layer;
        return go;
    }

    static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static Sprite Art(string name, float width = 1, float height = 1)
    {
        if (!sprites.TryGetValue(name, out Sprite s)) sprites[name] = s = new Sprite(name, width, height);
        return s;
    }

    static AudioClip Clip(string name, float length = 1)
    {
        if (!clips.TryGetValue(name, out AudioClip c)) clips[name] = c = new AudioClip(name, length);
        return c;
    }

    static SpriteRenderer Show(GameObject go, string sprite, bool enabled = true, float width = 1, float height = 1)
    {
        return Add<SpriteRenderer>(go, r => { r.sprite = Art(sprite, width, height); r.enabled = enabled; });
    }

    static BoxCollider Box(GameObject go, float width = 1, float height = 1, bool enabled = true, bool trigger = false, float depth = 1)
    {
        return Add<BoxCollider>(go, b => { b.size = new Vector3(width, height, depth); b.enabled = enabled; b.isTrigger = trigger; });
    }

    static AudioSource Sound(GameObject go, string clip, float length = 1, bool playOnAwake = false, bool loop = false)
    {
        return Add<AudioSource>(go, s => { s.clip = Clip(clip, length); s.playOnAwake = playOnAwake; s.loop = loop; });
    }

    static GameObject MainCamera()
    {
        GameObject cam = Make("Main Camera", 0, 0, null, "MainCamera", 0, -10);
        Add<Camera>(cam);
        Add<AspectRatio>(cam);
        return cam;
    }

    // ---- Intro: the splash, the music and the saved thresholds, loaded once ----

    static void Intro()
    {
        MainCamera();
        GameObject splash = Make("Splash");
        Show(splash, "Splash", true, 16, 10).color = new Color(1, 1, 1, 0);
        Add<Intro>(splash, i => { i.duree = 8; i.Temp = 5; });

        GameObject musics = Make("Musics");
        Add<Music>(musics);
        Sound(Make("Tidy up 1", 0, 0, musics, "Musique"), "Tidy up 1", 12, true);
        Sound(Make("Tidy up 2", 0, 0, musics, "Musique"), "Tidy up 2", 40, false, true);
        Sound(Make("Tidy up 3", 0, 0, musics, "Musique"), "Tidy up 3", 40, true, true);
        GameObject ambiance = Make("Ambiance", 0, 0, musics, "Ambiance");
        Sound(ambiance, "Accueil", 20, true, true);
        string[] worlds = { "World1Vache", "World2Plage", "World3Poisson", "World4Glace", "World5Ferme", "World6Foret", "World7Jungle", "World8Ciel" };
        var names = new List<string> { "Accueil", "SceneChoixLevelClassic", "SceneChoixLevelFun", "SceneChoixLevelWarrior" };
        foreach (string w in worlds) names.AddRange(new[] { w, w + "Warrior" });
        Add<Ambiance>(ambiance, a => a.AllAmbiance = names.Select(n => Clip(n, 20)).ToArray());

        Add<ResetScore>(Make("ResetScore"));
    }

    // ---- Accueil: the home screen ----

    static void Accueil()
    {
        MainCamera();
    }
}
