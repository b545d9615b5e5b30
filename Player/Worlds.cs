// The eight world scenes, from one builder: camera, background, HUD, spawns, pens, walls and doors, pause button,
// combos, the end of round and the animals' prefabs. Walls and zones lie on layer 17 (which the
// game's raycasts skip) with some depth around z 0, where the animals walk.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    const int Zones = 17;

    static void RegisterWorlds()
    {
        for (int i = 0; i < Worlds.Length; i++)
        {
            // The copies are needed because the for variable is shared and the lambdas run later,
            // at load time; without them every world would see i's final value of 8.
            int number = i + 1;
            string name = Worlds[i];
            Engine.Scenes[name] = () => World(name, number);
        }
    }

    /// <summary>A wall or zone: a box trigger of the given size, behind what the player taps.</summary>
    static GameObject Zone(string name, float x, float y, float width, float height, GameObject parent = null)
    {
        // At z 0.9 with a depth of 2, a zone spans z -0.1 to 1.9 and so covers the animals at z 0.
        GameObject go = Make(name, x, y, parent, null, Zones, 0.9f);
        Box(go, width, height, true, true, 2);
        return go;
    }

    static GameObject Effect(string name, float length)
    {
        return Prefab(name, p =>
        {
            Show(p, name);
            Animated(p, length, "DestroyAnime");
            Add<DestroyFinAnime>(p);
        });
    }

    static GameObject ScorePopup(string name)
    {
        return Prefab(name, p =>
        {
            Show(p, name);
            Add<ScoreAnimal>(p);
        });
    }

    /// <summary>An animal of one colour (Droit or Gauche), golden or not.</summary>
    static GameObject Animal(string side, bool golden, int world)
    {
        // The key holds side, gold and world, such as "AnimalGaucheOR5", but the object is renamed
        // to "AnimalGauche", so the four variants share one name.
        string name = "Animal" + side + (golden ? "OR" : "") + world;
        return Prefab(name, p =>
        {
            p.name = "Animal" + side;
            p.layer = 10;
            p.transform.localScale = new Vector3(0.6f, 0.6f, 1);
            // The sprite name follows the same pattern, such as "AnimalOrDroit3".
            Show(p, (golden ? "AnimalOr" : "Animal") + side + world);
            Add<Animator>(p);
            Add<SphereCollider>(p, c => { c.radius = 0.5f; c.isTrigger = true; });
            Add<Rigidbody>(p);
            Add<ControlAnimal>(p, c =>
            {
                c.Speed = 1.5f;
                c.IsMoving = true;
                // Blinking starts at 25 and the explosion at 35.
                c.TimeDepartClignotement = 25;
                c.TimeDepartExplosion = 35;
                c.PrefabScoreAnimalPlusDix = ScorePopup("+10");
                c.PrefabScoreAnimalMoinDix = ScorePopup("-10");
                c.PrefabDisparitionMalade = Effect("DisparitionMalade", 0.5f);
                // Only the worlds with storms get the matching covering: ice in 4, leaves in 6,
                // sand in 7; elsewhere these are null.
                c.PrefabGlacon = world == 4 ? Frozen("Glacon") : null;
                c.PrefabFeuille = world == 6 ? Frozen("Feuille") : null;
                c.PrefabSable = world == 7 ? Frozen("Sable") : null;
            });
            Add<MouseDrag>(p, m =>
            {
                m.PrefabFumeeDisparition = Effect("FumeeDisparition", 0.5f);
                m.PrefabPlouf = Prefab("Plouf", plouf =>
                {
                    Show(plouf, "Plouf");
                    Sound(plouf, "Plouf", 1);
                    Animated(plouf, 1, "DestroyAnime");
                    Add<DestroyFinAnime>(plouf);
                });
            });
            Add<BruitageAnimal>(p, b => b.ListAudio = new[] { Clip("Cri1", 0.5f), Clip("Cri2", 0.5f) });
            Add<Detruit>(p);
            Add<VitesseAnimauxWarrior>(p, v => v.vitesse = 2.5f);
            // The fish of World3Poisson shows while held; elsewhere a tail follows the body.
            GameObject child = Make(world == 3 ? "Poisson" : "Queue", 0, 0, p, null, 10);
            Show(child, (world == 3 ? "Poisson" : "Queue") + side, world == 3);
            Add<Animator>(child);
            if (world == 3) Add<MultiAnimPoisson>(child);
            else Add<GereTransparence>(child, g => g.alpha = 0.5f);
        });
    }

    static GameObject PausePanel(string name, float length, string endEvent)
    {
        return Prefab(name, p =>
        {
            Show(p, name, true, 8, 5);
            Animated(p, length, endEvent);
            Add<UpdatePause>(p);
            // The end event decides the script: MenuPauseStarted gets the start script, any other
            // event the exit script.
            if (endEvent == "MenuPauseStarted") Add<MenuPauseDepartScript>(p);
            else Add<MenuPauseSortieScript>(p);
        });
    }

    static void World(string name, int number)
    {
        GameObject cam = MainCamera();
        Add<pause>(cam);
        // The background is named after the world, such as "FondWorld2Plage", and sits at z 5.
        Add<DesaturationWarrior>(Show(Make("Fond", 0, 0, null, null, 0, 5), "Fond" + name, true, 16, 10).gameObject);
        GameObject hud = Make("HUD");
        Add<GUIText>(Make("ScoreCurrent", -6.4f, 4.4f, hud), t => t.text = "0");

        // The right spawn is at the top, the left one at the bottom, turned 180.
        Make("SpawnDroit", 2, 4.4f);
        Make("SpawnGauche", -2, -4.4f).transform.localEulerAngles = new Vector3(0, 0, 180);
        // The doors are 2.5 wide, just inside each spawn (y ±3.5 against ±4.4).
        Zone("PorteHaut", 2, 3.5f, 2.5f, 0.3f);
        Zone("PorteBas", -2, -3.5f, 2.5f, 0.3f);
        // The walls are 3 thick: top and bottom at y ±6.5 have inner faces at ±5, and the sides at
        // x ±9.8 have inner faces at ±8.3.
        Zone("MurHaut", 0, 6.5f, 24, 3);
        Zone("MurBas", 0, -6.5f, 24, 3);
        Zone("MurGauche", -9.8f, 0, 3, 16);
        Zone("MurDroit", 9.8f, 0, 3, 16);

        // The left pen hangs below its point (y 0 to 3), the right one stands above it (y -4.5 to
        // 0), so that both stay in the field.
        foreach (var (side, x, y, inner, below) in new[] { ("Gauche", -6.7f, 1.5f, 1f, -1.25f), ("Droit", 6.7f, -2.25f, -1f, 1.55f) })
        {
            // The pen is on layer 9, oscillating.
            GameObject pen = Make("Enclos" + side, x, y, null, null, 9);
            Add<OscilleVertical>(pen, o => { o.speed = 0.5f; o.TempAvantSpeedUp = 30; o.SpeedUp = 1; });
            Show(Make("Barre", 0, below, pen, null, 9), "Enclos" + side, true, 3, 2.5f);
            Zone("DropEnclos" + side, 0, below, 3, 2.5f, pen);
            // The inner wall sits at inner * 1.6: x +1.6 for the left pen and -1.6 for the right,
            // the side that faces the field. The top and bottom walls sit at below ±1.35, just
            // outside the drop zone's half-height of 1.25.
            Zone("MurEnclos" + side, inner * 1.6f, below, 0.2f, 2.9f, pen);
            Zone("MurEnclosHaut", 0, below + 1.35f, 3.4f, 0.2f, pen);
            Zone("MurEnclosBas", 0, below - 1.35f, 3.4f, 0.2f, pen);
        }

        // Tagged ADesactiver and placed at z -2.
        GameObject pauseButton = Make("BoutonPause", 7.5f, 4.3f, null, "ADesactiver", 0, -2);
        Show(pauseButton, "BoutonPause");
        Box(pauseButton);
        Add<Animator>(pauseButton);
        Add<AnimationPause>(pauseButton, a =>
        {
            a.PrefabMenuPauseDepart = PausePanel("MenuPauseDepart", 0.5f, "MenuPauseStarted");
            a.PrefabMenuPauseSortie = PausePanel("MenuPauseSortie", 0.5f, "MenuPauseFinished");
            a.PrefabMenuPause = Prefab("MenuPause", p =>
            {
                // The pause menu sits at z -3; its buttons are untagged.
                p.transform.localPosition = new Vector3(0, 0, -3);
                Show(p, "MenuPause", true, 8, 5);
                Add<Animator>(p);
                Add<UpdatePause>(p);
                Add<MenuPauseScript>(Button("ReturnToGame", 0, 1, p, null), m => m.Name = "ReturnToGame");
                Add<RestartLevel>(Button("Restart", -2, -1, p, null));
                Add<StartScene>(Button("Quitter", 2, -1, p, null), s => s.NomScene = "SceneChoixLevel");
                SoundButton("BoutonsPause_2", 0, -1, p, null);
            });
        });
        Show(Make("ColPause", 7.5f, 4.3f), "ColPause", false, 1.5f, 1.5f);
        Show(Make("OmbreTotale", 0, 0, null, null, 0, -1), "OmbreTotale", false, 17, 10);
        // Combo1 to Combo4 are hidden at (0, 2), each with its ComboZoom off.
        for (int i = 1; i <= 4; i++)
        {
            GameObject combo = Make("Combo" + i, 0, 2);
            Show(combo, "Combo" + i, false, 3, 1);
            Add<ComboZoom>(combo, c => c.enabled = false);
        }
        GameObject finish = Make("Finish", 0, 0);
        Show(finish, "Finish", false, 6, 2);
        Sound(finish, "Finish", 2);
        // The Animator starts disabled.
        Add<Animator>(finish, a => a.enabled = false);
        Sound(Make("MusiqueFin"), "MusiqueFin", 4);
        GameObject clouds = Make("Nuages", 0, 3.5f);
        Show(clouds, "Nuages", true, 16, 2);
        // A 6-long looping clip that fires StartAnimTrue at 0, HalfPast at 3 and StartAnimFalse at
        // 5.9.
        Add<Animator>(clouds, a => a.clip = new AnimationClip(6, true, (0, "StartAnimTrue"), (3, "HalfPast"), (5.9f, "StartAnimFalse")));
        Add<AnimationNuages>(clouds);
        GameObject warriorClouds = Make("NuagesWarrior", 0, 3.5f);
        Show(warriorClouds, "NuagesWarrior", true, 16, 2);
        Add<Animator>(warriorClouds);
        Add<WhichMode>(warriorClouds, w => w.isWarriorMode = true);
        Add<NuagesWarrior>(warriorClouds);
        // The Go sign from Loading gets a clip of length 1 and the SoundGo script.
        GameObject go = Loading(false);
        Sound(go, "Go", 1);
        Add<SoundGo>(go);
        GameObject best = Make("ScoreMonde", 0, -4.6f);
        Add<MeshRenderer>(best, r => r.enabled = false);
        Add<TextMesh>(best);
        // The same "Score" + world key that the level-choice lock and score use.
        Add<WorldScoreGlobal>(best, w => w.Monde = "Score" + name);
        Add<PositionScore>(best);

        GameObject manager = Make("ManagerAnimation");
        Sound(manager, "EnclosPlein", 1);
        Add<AnimeFinMonde>(manager, a =>
        {
            // The script starts disabled.
            a.enabled = false;
            a.PrefabMenuScore = MenuScorePrefab();
            a.PrefabParticlesDisparition = Prefab("ParticlesDisparition", p =>
            {
                Add<ParticleSystem>(p, s => s.playing = true);
                Add<MeshRenderer>(p);
                Add<particles>(p);
            });
        });
        switch (number)
        {
            case 1:
                Add<Rotation>(Show(Make("Moulin", 0, 4.2f), "Moulin").gameObject, r => r.VitesseRotation = 0.7f);
                break;
            case 4:
            case 6:
                // Worlds 4 and 6 get a fixed hole tagged Trou at (3, -1).
                Show(Make("Trou", 3, -1, null, "Trou"), "Trou", true, 1.5f, 1.5f);
                break;
            case 7:
                // The platform is on the Zones layer with the same trigger and depth-2 box as the
                // zones, rotating at 0.5.
                GameObject platform = Make("Plateforme", 0, 0, null, null, Zones, 0.9f);
                Show(platform, "Plateforme", true, 3, 3);
                Box(platform, 3, 3, true, true, 2);
                Add<Platform>(platform, r => r.VitesseRotation = 0.5f);
                break;
        }
        // Hazards run after the decor and before the spawner.
        Hazards(number);
        GameObject spawns = Make("SpawnManager");
        Add<SpawnManager>(spawns, s =>
        {
            s.AnimalDroit = Animal("Droit", false, number);
            s.AnimalDroitOR = Animal("Droit", true, number);
            s.AnimalGauche = Animal("Gauche", false, number);
            s.AnimalGaucheOR = Animal("Gauche", true, number);
            s.NumWorld = number;
            s.Apparition1Sur = 2;
            s.randSeekentreUnEt = 3;
            s.TempDelai1 = 2;
            s.TailleTableaux = 3;
            // Each array is 20 long; the loop fills only the first three rows, and the rest stay
            // at zero.
            s.TempDebit = new float[20];
            s.NbrDebit = new int[20];
            s.TempDelai = new float[20];
            s.TempAvantDelai = new int[20];
            float[] debitFrom = { 0, 30, 60 };
            int[] debit = { 1, 1, 2 };
            float[] delay = { 2.5f, 2, 2.5f };
            // Row 1, for example, gets TempDebit 30, NbrDebit 1, TempAvantDelai 30 (the int cast)
            // and TempDelai 2.
            for (int i = 0; i < 3; i++)
            {
                s.TempDebit[i] = debitFrom[i];
                s.NbrDebit[i] = debit[i];
                s.TempAvantDelai[i] = (int)debitFrom[i];
                s.TempDelai[i] = delay[i];
            }
        });
    }

    /// <summary>
    /// The score menu that the end of a round brings: the counted total, combo, best-score and medal
    /// signs, the four end buttons, the shop, sharing and the Warrior badge.
    /// </summary>
    static GameObject MenuScorePrefab()
    {
        return Prefab("MenuScore", p =>
        {
            // Placed at z -5, in front of the pause menu at -3.
            p.transform.localPosition = new Vector3(0, 0, -5);
            Show(p, "MenuScore", true, 12, 8);
            Sound(p, "Compte", 0.3f);
            Add<ParticleSystem>(p);
            GameObject total = Make("ScoreTotal", 0, 2, p);
            Add<GUIText>(total, t => { t.text = "0"; t.color = new Color(1, 0.8f, 0.1f, 1); });
            Add<FonduText>(total);
            Add<FonduCurrentScore>(Add<GUIText>(Make("TexteScore", -2, 2, p), t => t.text = "Score").gameObject);
            SpriteRenderer combo = Show(Make("Combo", 2, 2, p), "ComboScore", false);
            GameObject hiScore = Make("HiScore", 3, 3, p);
            Show(hiScore, "HiScore");
            Sound(hiScore, "HiScore", 1);
            var medals = new GameObject[3];
            string[] names = { "MedailleBronze", "MedailleArgent", "MedailleOr" };
            for (int i = 0; i < 3; i++)
            {
                medals[i] = Make(names[i], -2 + 2 * i, 0.5f, p);
                Show(medals[i], names[i]);
                Add<FonduScore>(medals[i]);
            }
            GameObject medalSound = Make("BruitageMedaille", 0, 0, p);
            Sound(medalSound, "Medaille", 0.5f);

            // x = -3 + 2i puts the four buttons at -3, -1, 1 and 3, all at y -2.
            GameObject[] buttons = new[] { "BoutonFindePartie_0", "BoutonFindePartie_1", "BoutonFindePartie_2", "BoutonFindePartie_03" }
                .Select((n, i) => Button(n, -3 + 2 * i, -2, p, "BoutonAcceuil", -1)).ToArray();
            // The first three start with their colliders off; each gets a Zoom, enabled on all but
            // BoutonFindePartie_2.
            foreach (GameObject b in buttons.Take(3))
            {
                b.GetComponent<BoxCollider>().enabled = false;
                Add<Zoom>(b, z => { z.VitesseZoom = 5; z.enabled = b.name != "BoutonFindePartie_2"; });
            }
            var activeButtons = buttons.Take(3).Select(b => Add<ActiveButton>(b)).ToArray();
            Add<StartScene>(buttons[0], s => s.NomScene = "SceneChoixLevel");
            Add<RestartLevelEndGame>(buttons[1]);
            GameObject next = buttons[2];
            // The next button starts greyed at 0.5, with its ActiveButton disabled.
            next.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            activeButtons[2].enabled = false;
            Sound(next, "Suivant", 0.5f);
            Add<NextLevel>(next, n => { n.ScriptZoom = next.GetComponent<Zoom>(); n.ScriptActiveButton = activeButtons[2]; });
            // This StartScene sets isNextButton rather than a scene name.
            Add<StartScene>(next, s => s.isNextButton = true);
            // The fourth button keeps its collider on and gets no Zoom or ActiveButton.
            Add<EndScore>(buttons[3]);

            GameObject coins = Make("ChiffreCagnotte", -5, 3, p);
            GUIText coinsText = Add<GUIText>(coins);
            Add<Cagnotte>(coins);
            SpriteRenderer[] medalSprites = medals.Select(m => m.GetComponent<SpriteRenderer>()).ToArray();
            // The back button and ShopScore receive the same total, medal sprites and next-button
            // box.
            GameObject back = Button("BoutonRetourShop", -5, -3, p, null, -2.5f);
            Add<PageShopScoreRetour>(back, r =>
            {
                r.scoreAdd = total;
                r.goMedaille = medalSprites;
                r.boxNextButton = next.GetComponent<BoxCollider>();
            });
            // The nested shop page sits at z -1.5 under the menu.
            ShopPage(p, -1.5f);
            Add<PageShopScore>(Button("ShopScore", 5, -2, p, "BoutonAcceuil", -1), s =>
            {
                s.scoreAdd = total;
                s.goMedaille = medalSprites;
                s.boxNextButton = next.GetComponent<BoxCollider>();
            });
            GameObject share = Button("FacebookShare", 5, 0, p, "BoutonAcceuil", -1);
            // The blocking box is 12 by 8, the menu's size, sits at z -3 and starts disabled.
            GameObject blocking = Make("BlocageFacebook", 0, 0, p, null, 0, -3);
            Add<FacebookToolsScore>(share, f => f.BC = Box(blocking, 12, 8, false));
            GameObject badge = Make("WARRIOR", 0, 1, p, null, 0, -3);
            Show(badge, "WARRIOR", true, 6, 3);
            Box(badge, 6, 3);
            // The badge gets the coin text of ChiffreCagnotte.
            Add<UnlockedFunOrWarrior>(badge, u => u.ChiffreCagnotte = coinsText);

            Add<MenuScore>(p, m =>
            {
                m.ScoreTotal = total;
                m.SpriteCombo = combo;
                m.HiScore = hiScore;
                m.MedailleBronze = medals[0];
                m.MedailleArgent = medals[1];
                m.MedailleOr = medals[2];
                m.TempMedaille = 0.5f;
                m.SpriteBoutonSuivant = next.GetComponent<SpriteRenderer>();
                m.BoxBoutonSuivant = next.GetComponent<BoxCollider>();
                m.ZoomBoutonSuivant = next.GetComponent<Zoom>();
                m.SoundBoutonSuivant = next.GetComponent<AudioSource>();
                // Only the first two ActiveButtons are passed, so the next button's one is left
                // out.
                m.BoutonsMenuScore = activeButtons.Take(2).ToArray();
                m.BruitageMedaille = medalSound.GetComponent<AudioSource>();
                m.GoUnlocked = badge;
                m.PrefabEndGame = Prefab("EndGame", e =>
                {
                    e.transform.localPosition = new Vector3(0, 0, -5);
                    Show(e, "EndGame", true, 12, 8);
                    Add<EndGame>(Button("BoutonEndGame", 0, -2, e, null, -1));
                });
                m.PrefabParticlesCagnotte = Prefab("ParticlesCagnotte", c =>
                {
                    Add<ParticleSystem>(c, s => s.playing = true);
                    Animated(c, 1, "DestroyAnime");
                    Add<DestroyFinAnime>(c);
                });
            });
        });
    }
}
