// The mode screen (SceneChoixDifficulty) and the level choice (SceneChoixLevel).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Passed directly as the setter in SceneChoixLevel and called inside the setter in
    /// SceneChoixDifficulty.
    /// </summary>
    static void Medals(Medaille m)
    {
        m.MedailleBronze = Art("MedailleBronze");
        m.MedailleArgent = Art("MedailleArgent");
        m.MedailleOr = Art("MedailleOr");
    }

    /// <summary>The loading page: one sprite per world and mode, and the Go sign, which it returns.</summary>
    static GameObject Loading(bool shown)
    {
        // The page sits at z -3 and the Go sign at z -4.
        GameObject page = Make("Chargement", 0, 0, null, null, 0, -3);
        Show(page, "Chargement", shown, 16, 10);
        // The list starts with the plain Chargement sprite, then 24 entries in world order with
        // modes inside, such as World1VacheClassic, World1VacheFun, World1VacheWarrior,
        // World2PlageClassic; World2Plage Fun sits at 1 + 1*3 + 1 = 5. The lone Art("Chargement")
        // gets the 16 by 10 sprite that Show just cached.
        Add<PageChargement>(page, p => p.ListSprite = new[] { Art("Chargement") }
            .Concat(Worlds.SelectMany(w => ModeNames.Select(m => Art(w + m, 16, 10)))).ToList());
        GameObject go = Make("Go", 6, -4, null, null, 0, -4);
        Show(go, "Go", false);
        return go;
    }

    static void SceneChoixDifficulty()
    {
        MainCamera();
        Make("AnimationAP");
        Add<StartScene>(Button("BoutonRetour", -7, 4, null, null), s => s.NomScene = "Accueil");
        string previous = null;
        foreach (string mode in ModeNames)
        {
            // x = (index - 1) * 4, which puts Classic at -4, Fun at 0 and Warrior at 4.
            GameObject button = Button(mode, (System.Array.IndexOf(ModeNames, mode) - 1) * 4, 0);
            // Only the Classic button's collider starts on.
            button.GetComponent<BoxCollider>().enabled = mode == "Classic";
            Add<StartScene>(button, s => { s.NomScene = "SceneChoixLevel"; s.ChoixMode = true; });
            Add<ChoixMode>(button, c => c.Mode = mode);
            Clicks(button);
            // The first mode has no previous one and gets no lock. Fun's lock reads the Classic
            // medal keys and Warrior's reads Fun's, such as "MedailleWorld1VacheClassic", with
            // MedailleMini 1.
            if (previous != null)
            {
                string keysMode = previous;
                GameObject lockIcon = Make("Lock", 0, 0, button, null, 0, -0.5f);
                Show(lockIcon, "Lock");
                Add<LockedDifficulty>(lockIcon, l =>
                {
                    l.MedailleMondeMonde = Worlds.Select(w => "Medaille" + w + keysMode).ToArray();
                    l.MedailleMini = 1;
                });
            }
            GameObject medal = Make("Medaille", 0, -1.5f, button);
            Add<SpriteRenderer>(medal);
            Add<Medaille>(medal, m => { Medals(m); m.ChoixDiff = true; m.mode = mode; m.lvls = Worlds; });
            previous = mode;
        }
        Coins();
        GameObject back = Button("BoutonRetourShop", -7, -4, null, null, -2);
        // The shop's back button starts hidden, with its sprite and collider off.
        back.GetComponent<SpriteRenderer>().enabled = false;
        back.GetComponent<BoxCollider>().enabled = false;
        Add<BoutonRetour>(back);
        Shop(Button("Shop", -7, -2.5f));
        Loading(true);
        Add<IsLoaded>(Make("IsLoaded"));
    }

    static void SceneChoixLevel()
    {
        MainCamera();
        Add<StartScene>(Button("BoutonRetour", -7, 4, null, null), s => s.NomScene = "SceneChoixDifficulty");
        GameObject ngui = Make("Ngui");
        for (int i = 0; i < Worlds.Length; i++)
        {
            string world = Worlds[i];
            // Four buttons per row: i % 4 picks the column and i < 4 the row, so i = 5 gives x -2,
            // y -2.
            float x = -6 + i % 4 * 4, y = i < 4 ? 1.5f : -2;
            // The buttons go under Ngui and are untagged, because the tag passed is null.
            GameObject button = Button(world, x, y, ngui, null);
            Add<StartSceneNGUI>(button, s => s.NomScene = world);
            GameObject state = Make("Etat", 0, 0, button);
            GameObject medal = Make("Medaille", -0.5f, -0.8f, state);
            Add<SpriteRenderer>(medal);
            Add<Medaille>(medal, Medals);
            GameObject best = Make("Score", 0.5f, -0.8f, state);
            Add<MeshRenderer>(best);
            Add<TextMesh>(best);
            Add<WorldScoreGlobal>(best, w => w.Monde = "Score" + world);
            // The first world gets no lock and no bubble.
            if (i == 0) continue;
            GameObject lockIcon = Make("Lock", 0, 0, state, null, 0, -0.5f);
            SpriteRenderer chain = Show(lockIcon, "Lock");
            // Each lock reads the previous world's score key; World2Plage waits on
            // "ScoreWorld1Vache", the key the world scene's ScoreMonde also uses.
            Add<Locked>(lockIcon, l => l.Monde = "Score" + Worlds[i - 1]);
            // The bubble is top-level but takes the button's x and y, which line up because Ngui
            // stays at the origin.
            GameObject bubble = Make("Bulle" + world, x, y, null, "Bulle", 0, 1.5f);
            Show(bubble, "Bulle", true, 3, 2);
            Box(bubble, 1.4f, 1.2f);
            Add<Animator>(bubble);
            Add<BulleExplicative>(bubble, b => b.SRChaine = chain);
        }
        Coins();
        GameObject back = Button("BoutonRetourShop", -7, -4, null, null, -2);
        back.GetComponent<SpriteRenderer>().enabled = false;
        back.GetComponent<BoxCollider>().enabled = false;
        Add<PageInfoRetour>(back, p => p.Ngui = ngui);
        GameObject shop = Button("Shop", -7, -2.5f, null, null);
        Shop(shop);
        shop.GetComponent<PageShop>().goNgui = ngui;
        Loading(false);

        // Mode decorations, a page that each click adds, and a viewport camera.
        GameObject title = Make("Titre", 0, 4);
        foreach (string mode in ModeNames) Add<Mode>(Show(Make(mode, 0, 0, title), "Titre" + mode).gameObject);
        foreach (string mode in ModeNames)
            Add<WhichMode>(Show(Make("Decor" + mode, 5, 4), "Decor" + mode).gameObject,
                w => { w.isClassicMode = mode == "Classic"; w.isFunMode = mode == "Fun"; w.isWarriorMode = mode == "Warrior"; });
        Add<DesaturationWarrior>(Show(Make("Fond", 0, 0, null, null, 0, 5), "Fond", true, 16, 10).gameObject);
        Add<isWp8>(Show(Make("BoutonWp8", 7, 2.5f), "BoutonWp8").gameObject, w => w.active = true);
        // This finds the "Piece" label that Coins made above; called before Coins, the lookup
        // would find nothing.
        Add<isWp8>(GameObject.Find("Piece"), w => w.active = true);
        GameObject level = Prefab("PageNiveau", p => Show(p, "PageNiveau", true, 8, 5));
        Add<LoadPrefabLevel>(Button("Niveau", 7, -2.5f, null, null), l => l.PrefabLevel = level);
        GameObject view = Make("CameraVue", 0, 0, null, null, 0, -10);
        // A culling mask of 0 draws no layer.
        Add<Camera>(view, c => c.cullingMask = 0);
        Add<UIViewport>(view, v =>
        {
            // The corners sit at z 10 relative to the camera at z -10, that is at world z 0,
            // marking an 8 by 5 area.
            v.topLeft = Make("topLeft", -4, 2.5f, view, null, 0, 10).transform;
            v.bottomRight = Make("bottomRight", 4, -2.5f, view, null, 0, 10).transform;
        });
    }
}
