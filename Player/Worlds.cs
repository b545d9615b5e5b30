// The eight world scenes, from one builder: camera, HUD, spawns, pens, walls and doors, pause button,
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
            int number = i + 1;
            string name = Worlds[i];
            Engine.Scenes[name] = () => World(name, number);
        }
    }

    /// <summary>A wall or zone: a box trigger of the given size, behind what the player taps.</summary>
    static GameObject Zone(string name, float x, float y, float width, float height, GameObject parent = null)
    {
        GameObject go = Make(name, x, y, parent, null, Zones);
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
        string name = "Animal" + side + (golden ? "OR" : "") + world;
        return Prefab(name, p =>
        {
            p.name = "Animal" + side;
            p.layer = 10;
            p.transform.localScale = new Vector3(0.6f, 0.6f, 1);
            Show(p, (golden ? "AnimalOr" : "Animal") + side + world);
            Add<Animator>(p);
            Add<SphereCollider>(p, c => { c.radius = 0.5f; c.isTrigger = true; });
            Add<Rigidbody>(p, r => r.isKinematic = true);
            Add<ControlAnimal>(p, c =>
            {
                c.Speed = 1.5f;
                c.IsMoving = true;
                c.TimeDepartClignotement = 25;
                c.TimeDepartExplosion = 35;
                c.PrefabScoreAnimalPlusDix = ScorePopup("+10");
                c.PrefabScoreAnimalMoinDix = ScorePopup("-10");
                c.PrefabDisparitionMalade = Effect("DisparitionMalade", 0.5f);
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
            if (endEvent == "MenuPauseStarted") Add<MenuPauseDepartScript>(p);
            else Add<MenuPauseSortieScript>(p);
        });
    }

    static void World(string name, int number)
    {
        GameObject cam = MainCamera();
        Add<pause>(cam);
        GameObject hud = Make("HUD");
        Add<GUIText>(Make("ScoreCurrent", -6.4f, 4.4f, hud), t => t.text = "0");

        Make("SpawnDroit", 2, 4.4f);
        Make("SpawnGauche", -2, -4.4f).transform.localEulerAngles = new Vector3(0, 0, 180);
        Zone("PorteHaut", 2, 3.5f, 2.5f, 0.3f);
        Zone("PorteBas", -2, -3.5f, 2.5f, 0.3f);
        Zone("MurHaut", 0, 5.5f, 18, 1);
        Zone("MurBas", 0, -5.5f, 18, 1);
        Zone("MurGauche", -8.8f, 0, 1, 12);
        Zone("MurDroit", 8.8f, 0, 1, 12);

        foreach (var (side, x, y, inner) in new[] { ("Gauche", -6.7f, 1.5f, 1f), ("Droit", 6.7f, -2.25f, -1f) })
        {
            GameObject pen = Make("Enclos" + side, x, y, null, null, 9);
            Show(pen, "Enclos" + side, true, 3, 3);
            Add<OscilleVertical>(pen, o => { o.speed = 0.5f; o.TempAvantSpeedUp = 30; o.SpeedUp = 1; });
            Zone("DropEnclos" + side, 0, 0, 3, 3, pen);
            Zone("MurEnclos" + side, inner * 1.6f, 0, 0.2f, 3.4f, pen);
            Zone("MurEnclosHaut", 0, 1.6f, 3.4f, 0.2f, pen);
            Zone("MurEnclosBas", 0, -1.6f, 3.4f, 0.2f, pen);
        }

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
        for (int i = 1; i <= 4; i++)
        {
            GameObject combo = Make("Combo" + i, 0, 2);
            Show(combo, "Combo" + i, false, 3, 1);
            Add<ComboZoom>(combo, c => c.enabled = false);
        }
        GameObject finish = Make("Finish", 0, 0);
        Show(finish, "Finish", false, 6, 2);
        Sound(finish, "Finish", 2);
        Add<Animator>(finish, a => a.enabled = false);
        Sound(Make("MusiqueFin"), "MusiqueFin", 4);
        GameObject clouds = Make("Nuages", 0, 3.5f);
        Show(clouds, "Nuages", true, 16, 2);
        Add<Animator>(clouds);
        GameObject warriorClouds = Make("NuagesWarrior", 0, 3.5f);
        Show(warriorClouds, "NuagesWarrior", true, 16, 2);
        Add<Animator>(warriorClouds);
        Add<WhichMode>(warriorClouds, w => w.isWarriorMode = true);
        Add<NuagesWarrior>(warriorClouds);
        GameObject go = Loading(false);
        Sound(go, "Go", 1);
        Add<SoundGo>(go);
        GameObject best = Make("ScoreMonde", 0, -4.6f);
        Add<MeshRenderer>(best, r => r.enabled = false);
        Add<TextMesh>(best);
        Add<WorldScoreGlobal>(best, w => w.Monde = "Score" + name);

        GameObject manager = Make("ManagerAnimation");
        Sound(manager, "EnclosPlein", 1);
        Add<AnimeFinMonde>(manager, a =>
        {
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
                Show(Make("Trou", 3, -1, null, "Trou"), "Trou", true, 1.5f, 1.5f);
                break;
            case 7:
                GameObject platform = Make("Plateforme", 0, 0, null, null, Zones);
                Show(platform, "Plateforme", true, 3, 3);
                Box(platform, 3, 3, true, true, 2);
                Add<Platform>(platform, r => r.VitesseRotation = 0.5f);
                break;
        }
        GameObject spawns = Make("SpawnManager");
        Add<SpawnManager>(spawns, s =>
        {
            s.AnimalDroit = Animal("Droit", false, number);
            s.AnimalDroitOR = Animal("Droit", true, number);
            s.AnimalGauche = Animal("Gauche", false, number);
            s.AnimalGaucheOR = Animal("Gauche", true, number);
            s.NumWorld = number;
            s.Apparition1Sur = 3;
            s.randSeekentreUnEt = 6;
            s.TempDelai1 = 2;
            s.TailleTableaux = 3;
            s.TempDebit = new float[20];
            s.NbrDebit = new int[20];
            s.TempDelai = new float[20];
            s.TempAvantDelai = new int[20];
            float[] debitFrom = { 0, 30, 60 };
            int[] debit = { 1, 1, 2 };
            float[] delay = { 2.5f, 2, 2.5f };
            for (int i = 0; i < 3; i++)
            {
                s.TempDebit[i] = debitFrom[i];
                s.NbrDebit[i] = debit[i];
                s.TempAvantDelai[i] = (int)debitFrom[i];
                s.TempDelai[i] = delay[i];
            }
        });
    }

    /// <summary>The score menu that the end of a round brings.</summary>
    static GameObject MenuScorePrefab()
    {
        return Prefab("MenuScore", p => Show(p, "MenuScore", true, 12, 8));
    }
}
