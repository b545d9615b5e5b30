// The scenes and prefabs that the engine would load, built by name: the objects that the scripts look
// up or that the player touches, with the components and inspector values that they read. No art: a
// sprite is a name, a sound a name and a length.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// These caches are static, so they persist across scene loads; the first size or length given
    /// for a name wins.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// A world's number is its index + 1, the number that Hazards and Animal switch on.
    /// </summary>
    static readonly string[] Worlds = { "World1Vache", "World2Plage", "World3Poisson", "World4Glace", "World5Ferme", "World6Foret", "World7Jungle", "World8Ciel" };
    static readonly string[] ModeNames = { "Classic", "Fun", "Warrior" };

    public static void Register()
    {
        // Each entry is a builder that Engine.Load runs by name; Boot loads "Intro" first.
        Engine.Scenes["Intro"] = Intro;
        Engine.Scenes["Accueil"] = Accueil;
        Engine.Scenes["SceneChoixDifficulty"] = SceneChoixDifficulty;
        Engine.Scenes["SceneChoixLevel"] = SceneChoixLevel;
        RegisterWorlds();
    }

    // ---- helpers ----

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null, int layer = 0, float z = 0)
    {
        var go = new GameObject(name);
        // The parent is set before localPosition, so x, y and z are relative to the parent.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        // A null tag leaves the default, but the layer is always written, so it is 0 unless one is
        // given.
        if (tag != null) go.tag = tag;
        go.layer = layer;
        return go;
    }

    static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        // set runs straight after AddComponent, before Add returns.
        set?.Invoke(c);
        return c;
    }

    static Sprite Art(string name, float width = 1, float height = 1)
    {
        // The first call's size wins: in Loading, Show caches "Chargement" at 16 by 10, so the
        // later Art("Chargement") with no size gets that sprite.
        if (!sprites.TryGetValue(name, out Sprite s)) sprites[name] = s = new Sprite(name, width, height);
        return s;
    }

    static AudioClip Clip(string name, float length = 1)
    {
        // Clips work the same way: "Accueil" is first made with length 20 by Sound in Intro, and
        // Ambiance reuses it.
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

    /// <summary>A prefab by name, built the first time that a scene asks for it.</summary>
    static GameObject Prefab(string name, Action<GameObject> build)
    {
        // Built once per name; a later call returns the cached prefab whatever build it passes,
        // which is why Animal gives each variant its own key.
        if (!prefabs.TryGetValue(name, out GameObject p))
            prefabs[name] = p = Engine.MakePrefab(() =>
            {
                GameObject go = Make(name);
                build(go);
                return go;
            });
        return p;
    }

    /// <summary>An animator whose clip calls a method on its object at its end.</summary>
    static Animator Animated(GameObject go, float length, string endEvent = null, bool loop = false)
    {
        // With an end event, the clip calls it at time length, its last moment; without one, the
        // clip carries no event.
        return Add<Animator>(go, a => a.clip = endEvent == null
            ? new AnimationClip(length, loop)
            : new AnimationClip(length, loop, (length, endEvent)));
    }

    /// <summary>A home-screen button: sprite, collider, tagged so that pages can switch it off.</summary>
    static GameObject Button(string name, float x, float y, GameObject parent = null, string tag = "BoutonAcceuil", float z = 0)
    {
        // A null tag leaves the button untagged; every button gets a 1.4 by 1.2 box.
        GameObject go = Make(name, x, y, parent, tag, 0, z);
        Show(go, name);
        Box(go, 1.4f, 1.2f);
        return go;
    }

    static void Clicks(GameObject button)
    {
        Add<BruitageBouton>(button, b => b.AudioClip = Clip("Clic", 0.3f));
    }

    static GameObject MainCamera()
    {
        // Tagged MainCamera and placed at z -10.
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
        // An alpha of 0 makes the splash start fully transparent.
        Show(splash, "Splash", true, 16, 10).color = new Color(1, 1, 1, 0);
        Add<Intro>(splash, i => { i.duree = 8; i.Temp = 5; });

        GameObject musics = Make("Musics");
        Add<Music>(musics);
        Add<AudioSource>(musics);
        // The positional arguments read as playOnAwake and loop: the first track plays on awake
        // without looping, the second loops without playing on awake, and the third does both.
        Sound(Make("Tidy up 1", 0, 0, musics, "Musique"), "Tidy up 1", 12, true);
        Sound(Make("Tidy up 2", 0, 0, musics, "Musique"), "Tidy up 2", 40, false, true);
        Sound(Make("Tidy up 3", 0, 0, musics, "Musique"), "Tidy up 3", 40, true, true);
        GameObject ambiance = Make("Ambiance", 0, 0, musics, "Ambiance");
        Sound(ambiance, "Accueil", 20, true, true);
        // 20 names in all: Accueil, the three SceneChoixLevel modes, then each world with its
        // Warrior variant, such as World1Vache and World1VacheWarrior.
        var names = new List<string> { "Accueil" };
        names.AddRange(ModeNames.Select(m => "SceneChoixLevel" + m));
        foreach (string w in Worlds) names.AddRange(new[] { w, w + "Warrior" });
        Add<Ambiance>(ambiance, a => a.AllAmbiance = names.Select(n => Clip(n, 20)).ToArray());

        Add<ResetScore>(Make("ResetScore"));
    }

    // ---- Accueil: the home screen ----

    static void Accueil()
    {
        MainCamera();
        GameObject play = Button("Play", 0, -1);
        Add<StartScene>(play, s => s.NomScene = "SceneChoixDifficulty");
        Add<BoutonPlay>(play, b => b.spriteButton = play.GetComponent<SpriteRenderer>());
        Clicks(play);
        SoundButton("BoutonSonAccueil", -7, 4);
        Add<PauseMusic>(Button("BoutonMusique", -5.5f, 4));
        Clicks(Add<BoutonFbTwit>(Button("Facebook", -2, -4), b => b.IsFaceBook = true).gameObject);
        Clicks(Add<BoutonFbTwit>(Button("Twitter", 2, -4), b => b.IsTwitter = true).gameObject);

        // The box and the looping 1-long Animator sit on the root, while the sprite sits on the
        // child BoutonOptionSprite.
        GameObject option = Make("BoutonOption", 4.5f, -4, null, "BoutonAcceuil");
        Box(option, 1.4f, 1.2f);
        Show(Make("BoutonOptionSprite", 0, 0, option), "BoutonOption");
        Animated(option, 1, null, true);
        Add<AnimationAccueil>(option, a =>
        {
            a.PrefabBoutonSortie = Prefab("BoutonOptionSortie", p =>
            {
                Show(p, "BoutonOptionSortie");
                // The exit and return prefabs' 0.5 clips end by calling BoutonSortieFin and
                // BoutonRentreFin.
                Animated(p, 0.5f, "BoutonSortieFin");
                Add<BoutonOptionSortieScript>(p);
            });
            a.PrefabBoutonMoveSortie = Prefab("BoutonOptionMove", p => Show(p, "BoutonOptionMove"));
            a.PrefabBoutonRentre = Prefab("BoutonOptionRentre", p =>
            {
                Show(p, "BoutonOptionRentre");
                Animated(p, 0.5f, "BoutonRentreFin");
                Add<BoutonOptionRentreScript>(p);
            });
        });

        // Help pages, French shown first, with their switches and back button.
        GameObject aideFR = Make("PageAideFR", 0, 0, null, null, 0, 1);
        Show(aideFR, "PageAideFR", true, 16, 10);
        GameObject aideEN = Make("PageAideEN", 0, 0, null, null, 0, 1);
        Show(aideEN, "PageAideEN", true, 16, 10);
        Add<PageAide>(Button("Aide", 5.5f, 4), p => { p.PageFR = aideFR; p.PageEN = aideEN; });
        // Both switches are children of aideFR at z -1, at x 6 for AideEN and 4.5 for AideFR.
        foreach (string lang in new[] { "AideEN", "AideFR" })
        {
            GameObject sw = Button(lang, lang == "AideEN" ? 6 : 4.5f, 3, aideFR, null, -1);
            SpriteRenderer fr = aideFR.GetComponent<SpriteRenderer>(), en = aideEN.GetComponent<SpriteRenderer>();
            if (lang == "AideEN") Add<PageAideSwitchEN>(sw, a => { a.PageFR = fr; a.PageEN = en; });
            else Add<PageAideSwitchFR>(sw, a => { a.PageFR = fr; a.PageEN = en; });
        }
        Add<PageAideRetour>(Button("AideRetour", -6.5f, 3, aideFR, null, -1));
        // The pages are deactivated only after their children are built and wired.
        aideFR.SetActive(false);
        aideEN.SetActive(false);

        // Coins, the info page with its credits, and the back button shared with the shop.
        Coins();
        // The info page and the credits start hidden.
        Show(Make("PageInfo", 0, 0, null, null, 0, 1), "PageInfo", false, 16, 10);
        // The two credit texts start at y -2 and -11 with their scroll switched off; PosDuRetour
        // -11 matches the second one's start.
        foreach (var (name, y) in new[] { ("TexteCredits", -2f), ("TexteCredits2", -11f) })
        {
            GameObject credits = Make(name, 0, y);
            Show(credits, name, false, 6, 9);
            Add<ScrollCredit>(credits, c => { c.enabled = false; c.VitesseScroll = -1; c.PosMax = 7; c.PosDuRetour = -11; });
        }
        Add<GUIText>(Make("Version", 7, -4.5f), t => { t.text = "v1.0"; t.enabled = false; });
        // Sprite and collider start off.
        GameObject retourShop = Button("BoutonRetourShop", -7, -4, null, null, -2);
        retourShop.GetComponent<SpriteRenderer>().enabled = false;
        retourShop.GetComponent<BoxCollider>().enabled = false;
        Add<PageInfoRetour>(retourShop);
        Add<PageInfo>(Button("Info", 7, 4));

        // The exit window is hidden, and its box and its return box start disabled.
        GameObject fenetre = Make("FenetreSortie", 0, 0, null, null, 0, -1);
        Show(fenetre, "FenetreSortie", false, 8, 5);
        Box(fenetre, 8, 5, false);
        Add<Exit>(fenetre);
        Add<FenetreExitRetour>(Box(Make("FenetreSortieRetour", 3, -1.5f, fenetre, null, 0, -1), 1.5f, 1, false).gameObject);
        Add<FenetreExit>(Button("BoutonSortie", 7, -4));

        Shop(Button("Shop", -7, -2.5f));
    }

    /// <summary>The saved coins, with their icon, and the "Piece" label beside them.</summary>
    static void Coins()
    {
        // Placed at z -1; the icon child sits at local x -1, that is at world x -7.
        GameObject cagnotte = Make("Cagnotte", -6, 2.5f, null, null, 0, -1);
        Add<GUIText>(cagnotte);
        Add<Cagnotte>(cagnotte);
        Show(Make("CagnotteIcone", -1, 0, cagnotte), "Piece");
        // This label is the "Piece" object that SceneChoixLevel finds by name.
        Add<GUIText>(Make("Piece", -7.5f, 2.5f), t => t.text = "x");
    }

    static void SoundButton(string name, float x, float y, GameObject parent = null, string tag = "BoutonAcceuil")
    {
        Add<BoutonSon>(Button(name, x, y, parent, tag), b =>
        {
            b.sprite0 = Art("Son0");
            b.sprite1 = Art("Son1");
            b.sprite2 = Art("Son2");
        });
    }

    /// <summary>The shop page (hidden by its button at start): the animal carousel, buying, invites.</summary>
    static void Shop(GameObject button)
    {
        // A top-level page at z 1 whose returned object is not kept; PageShop then goes on the
        // button.
        ShopPage(null, 1);
        Add<PageShop>(button);
    }

    static GameObject ShopPage(GameObject parent, float z)
    {
        GameObject page = Make("PageShop", 0, 0, parent, null, 0, z);
        Show(page, "PageShop", true, 16, 10);
        GameObject animal = Make("PageShopAnimaux", 0, 0.5f, page, null, 0, -1);
        // The first carousel sprite, made here at 4 by 4, matches the size of the list built
        // below.
        Show(animal, "AnimauxShop1", true, 4, 4);
        Box(animal, 4, 4);
        // The carousel holds AnimauxShop1 to AnimauxShop8, each 4 by 4.
        Add<ScrollAnimauxShop>(animal, s => s.ListSprite = Enumerable.Range(1, 8).Select(i => Art("AnimauxShop" + i, 4, 4)).ToList());
        Add<UnLockedOR>(animal);
        Show(Make("Dispo", 0, -2, page, null, 0, -1), "Dispo");
        foreach (var (name, x) in new[] { ("next", 4f), ("prev", -4f) })
            Add<NextPrev>(Button(name, x, 0.5f, page, null, -1));
        Add<ParticleSystem>(Make("particlesSwitch", 0, 0.5f, page));
        GameObject invite = Button("FacebookInvite", 4, -3, page, null, -1);
        Add<FacebookTools>(invite);
        Add<GUIText>(Make("FacebookInviteTexte", 0, 0, invite));
        return page;
    }
}
