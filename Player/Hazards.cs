// The hazards and bonuses of the worlds: prefabs spawned by the game's own spawners (ManagerEvent,
// ManagerBonusPiegesEvents, ManagerCaisseSoins), spread over the worlds as their names suggest; the
// first world has none.
using UnityEngine;

public static partial class Scenes
{
    static void Hazards(int world)
    {
        // Returning here also skips the health-box spawner below, which every other world gets
        // before its own case.
        if (world == 1) return;
        // Added ahead of the switch, so worlds 2 to 8 all get this spawner; the pair 3, 4 becomes
        // the manager's RandomTimerEntre and Et.
        Spawner("ManagerCaisseSoins", Prefab("CaisseSoins", p =>
        {
            Hazard(p, 0.6f);
            Add<CaisseSoins>(p, c => { c.Duration = 8; c.PrefabFumeeApparition = Smoke(); });
        }), 3, 4);
        switch (world)
        {
            case 2:
                // A bare object whose only component is this sound, with a clip length of 6.
                Sound(Make("Requin_a"), "Requin_a", 6);
                // A full-field 16 by 10 sprite at z 2, shown from the start; the RequinRode script
                // itself goes on the shark prefab built by Shark.
                Show(Make("RequinRode", 0, 0, null, null, 0, 2), "RequinRode", true, 16, 10);
                // The only Event call that passes true, so the shark's manager alone gets the 8 by
                // 5 box.
                Event(Shark(), 12, 15, true);
                // The three gift tiers share the Gift body, an 8 duration and the shared smoke;
                // they differ only in script and in their pairs 4-6, 8-12 and 14-18, which rise
                // with the tier.
                Spawner("ManagerCadeaux", Prefab("CadeauxBronze", p =>
                    Add<CadeauxBronze>(Gift(p), c => { c.Duration = 8; c.PrefabFumeeApparition = Smoke(); })), 4, 6);
                Spawner("ManagerCadeauxArgent", Prefab("CadeauxArgent", p =>
                    Add<CadeauxArgent>(Gift(p), c => { c.Duration = 8; c.PrefabFumeeApparition = Smoke(); })), 8, 12);
                Spawner("ManagerCadeauxOr", Prefab("CadeauxOr", p =>
                    Add<CadeauxOr>(Gift(p), c => { c.Duration = 8; c.PrefabFumeeApparition = Smoke(); })), 14, 18);
                // TNT gets a smaller trigger sphere (0.5) than the gifts (0.6), plus an Animator
                // of its own.
                Spawner("ManagerTNT", Prefab("TNT", p =>
                {
                    Hazard(p, 0.5f);
                    Add<Animator>(p);
                    Add<TNT>(p, t => { t.Duration = 8; t.PrefabFumeeApparition = Smoke(); });
                }), 5, 8);
                break;
            case 3:
                // The fish and the whirlpool go through Event, not Spawner, so their managers
                // carry no box.
                Event(Prefab("PoissonPik", p =>
                {
                    Hazard(p, 0.6f);
                    Add<Animator>(p);
                    Add<PoissonPik>(p, f => { f.TempSansPic = 2; f.TempEnJeu = 12; });
                }), 8, 12);
                Event(Whirlpool(), 25, 30);
                break;
            case 4:
                // The empty action leaves the Tempete with its own field defaults, unlike the leaf
                // and sand storms, which clear isGlacon and set their own flag.
                Event(Storm("TempeteGlace", t => { }), 12, 16);
                // The hole's 7.5-long clip calls DestroyAnime at its end, which DestroyFinAnime,
                // added next, receives; Trou's own Duration is 6.
                Spawner("ManagerTrou", Prefab("Trou", p =>
                {
                    Hazard(p, 0.7f);
                    Animated(p, 7.5f, "DestroyAnime");
                    Add<DestroyFinAnime>(p);
                    Add<Trou>(p, t => t.Duration = 6);
                }), 4, 6);
                break;
            case 5:
                Event(Prefab("Renard", p =>
                {
                    Hazard(p, 0.6f);
                    Add<Animator>(p);
                    Add<Renard>(p, r => r.TempEnJeu = 15);
                }), 10, 14);
                // The mole trap has no script of its own beyond DestroyFinAnime; it lasts as long
                // as its 12-long clip and goes when DestroyAnime fires.
                Spawner("ManagerPiegeTaupe", Prefab("PiegeTaupe", p =>
                {
                    Hazard(p, 0.6f);
                    Animated(p, 12, "DestroyAnime");
                    Add<DestroyFinAnime>(p);
                }), 15, 18);
                break;
            case 6:
                // The leaf storm turns isGlacon off and isFeuille on; the sand storm in world 7
                // does the same with isSable.
                Event(Storm("TempeteFeuille", t => { t.isGlacon = false; t.isFeuille = true; }), 12, 16);
                Spawner("ManagerPiegeALoup", Prefab("PiegeALoup", p =>
                {
                    Hazard(p, 0.6f);
                    Add<Animator>(p);
                    Add<PiegeALoup>(p, l => { l.Duration = 8; l.Effect = Smoke(); });
                }), 9, 12);
                Event(Prefab("Boule", p =>
                {
                    Hazard(p, 0.8f);
                    Add<Animator>(p);
                    Add<Boule>(p, b => b.Duration = 10);
                    // Add returns the BouleCol script, whose object then gets a sphere of radius
                    // 0.8 that, unlike the ball's own sphere, is left solid rather than a trigger;
                    // the child sits at z -0.1 under the ball.
                    Add<BouleCol>(Make("BouleCol", 0, 0, p, null, 0, -0.1f).gameObject).gameObject.AddComponent<SphereCollider>().radius = 0.8f;
                }), 10, 15);
                Spawner("ManagerTornade", Prefab("Tornade", p =>
                {
                    // The tornado root has only a sprite, a solid 1 by 1 box and its 10-long clip;
                    // the pull lives two levels down, on Aspiration inside Tourne, with its own
                    // trigger sphere and the Tornade script.
                    Show(p, "Tornade", true, 2, 2);
                    p.tag = "Events";
                    Box(p, 1, 1);
                    Animated(p, 10, "DestroyAnime");
                    Add<DestroyFinAnime>(p);
                    GameObject inner = Make("Aspiration", 0, 0, Make("Tourne", 0, 0, p));
                    Add<SphereCollider>(inner, c => { c.radius = 0.8f; c.isTrigger = true; });
                    Add<Tornade>(inner);
                }), 4, 6);
                break;
            case 7:
                Make("MondeRuinesRond");
                Event(Storm("TempeteSable", t => { t.isGlacon = false; t.isSable = true; }), 12, 16);
                Spawner("ManagerFlaque", Puddle(), 5, 8);
                break;
            case 8:
                // The green and blue clouds sit at mirrored corners, (-5, 4.2) and (5, -4.2).
                Show(Make("NuageVert", -5, 4.2f), "NuageVert");
                Show(Make("NuageBleu", 5, -4.2f), "NuageBleu");
                // Each row holds x, y and z rotation: three points on the left edge at x -8 turned
                // 90 degrees, three on the right at x 8 turned 270, each trio at y 3, 0 and -3;
                // row index 3, for example, becomes Point4 at (8, 3) turned 270.
                float[][] points = { new[] { -8f, 3, 90 }, new[] { -8f, 0, 90 }, new[] { -8f, -3, 90 }, new[] { 8f, 3, 270 }, new[] { 8f, 0, 270 }, new[] { 8f, -3, 270 } };
                for (int i = 0; i < 6; i++)
                    Make("Point" + (i + 1), points[i][0], points[i][1]).transform.localEulerAngles = new Vector3(0, 0, points[i][2]);
                Event(Prefab("Aigle", p => { Hazard(p, 0.6f); Add<Aigle>(p); }), 8, 12);
                Event(Prefab("Avion", p => { Hazard(p, 0.6f); Add<Avion>(p); }), 4, 6);
                // The sky starts at y -8 and z 3; ScrollCredit moves it with VitesseScroll -1
                // between PosMax 6 and PosDuRetour -8, the same value as its start.
                GameObject sky = Make("FondCiel", 0, -8, null, null, 0, 3);
                Add<ScrollCredit>(sky, c => { c.isBackGroundCiel = true; c.VitesseScroll = -1; c.PosMax = 6; c.PosDuRetour = -8; });
                // The animated cloud is a child of the sky, so it moves with it; the rain is a
                // child of the cloud and its particles play from the start.
                GameObject cloud = Make("NuageAnime", 1, 0, sky);
                Show(cloud, "NuageAnime");
                Add<Animator>(cloud);
                Add<LauchAnimation>(cloud);
                Add<ParticleSystem>(Make("Pluie", 0, 0, cloud), s => s.playing = true);
                break;
        }
    }

    /// <summary>A hazard body: sprite, trigger sphere and rigidbody, a sound, tagged as an event.</summary>
    static void Hazard(GameObject p, float radius)
    {
        // The Events tag marks the body as a live event, the tag that the Spawner note says is
        // counted.
        p.tag = "Events";
        // The sprite and the sound both take the object's own name, so a prefab named "TNT" shows
        // sprite "TNT" and gets clip "TNT" of length 1.
        Show(p, p.name);
        // A trigger sphere reports overlaps without pushing; the rigidbody lets trigger messages
        // reach this object's scripts.
        Add<SphereCollider>(p, c => { c.radius = radius; c.isTrigger = true; });
        Add<Rigidbody>(p);
        Sound(p, p.name, 1);
    }

    /// <summary>
    /// Every caller gets the one prefab cached under "FumeeApparition", whose 0.5-long clip removes
    /// it at its end.
    /// </summary>
    static GameObject Smoke() { return Effect("FumeeApparition", 0.5f); }

    static GameObject Gift(GameObject p)
    {
        Hazard(p, 0.6f);
        // The layer is set after Hazard, which leaves the layer as Make wrote it.
        p.layer = LayerMask.NameToLayer("Cadeaux");
        return p;
    }

    /// <summary>
    /// A ManagerBonusPiegesEvents whose box (behind everything) bounds where its prefab appears. The
    /// spawners are tagged CadeauxPieges, which the round end destroys (an Events tag would count them).
    /// </summary>
    static void Spawner(string name, GameObject prefab, float from, float to)
    {
        // On layer 0 at z 5, behind the field at z 0; the 8 by 6 box is the spawn area.
        GameObject manager = Make(name, 0, 0, null, "CadeauxPieges", 0, 5);
        Box(manager, 8, 6);
        Add<ManagerBonusPiegesEvents>(manager, m => { m.Prefab_ = prefab; m.RandomTimerEntre = from; m.Et = to; });
    }

    /// <summary>A ManagerEvent; the shark's box bounds where it surfaces.</summary>
    static void Event(GameObject prefab, float from, float to, bool box = false)
    {
        // The name is built from the prefab's name, for example "ManagerEventRequin" for the
        // shark.
        GameObject manager = Make("ManagerEvent" + prefab.name, 0, 0, null, "CadeauxPieges", 0, 5);
        if (box) Box(manager, 8, 5);
        Add<ManagerEvent>(manager, m => { m.Prefab_Event = prefab; m.RandomTimerEntre = from; m.Et = to; });
    }

    static GameObject Storm(string name, System.Action<Tempete> kind)
    {
        // The prefab is cached by name, so the kind action runs only when that name is first
        // built.
        return Prefab(name, p =>
        {
            p.tag = "Events";
            // A full-screen 16 by 10 sprite, hidden at start; the particles emit nothing and the
            // 2.5 Fondu fade starts switched off.
            Show(p, name, false, 16, 10);
            Add<ParticleSystem>(p, s => s.enableEmission = false);
            Add<Fondu>(p, f => { f.enabled = false; f.duree = 2.5f; });
            Add<Tempete>(p, kind);
        });
    }

    /// <summary>What a storm leaves on an animal: ice, leaves or sand, which three taps break.</summary>
    static GameObject Frozen(string name)
    {
        return Prefab(name, p =>
        {
            // Stage 1 shows first; Touche gets all four, so Frozen("Glacon") uses Glacon1 to
            // Glacon4.
            Show(p, name + "1");
            Sound(p, "Craque", 0.3f);
            Add<BoxCollider>(p, b => b.size = new Vector3(0.5f, 0.5f, 0.5f));
            // The shard particles sit on a child, Eclats, with emission off.
            Add<ParticleSystem>(Make("Eclats", 0, 0, p), s => s.enableEmission = false);
            Add<Touche>(p, t =>
            {
                t.Sprite1 = Art(name + "1");
                t.Sprite2 = Art(name + "2");
                t.Sprite3 = Art(name + "3");
                t.Sprite4 = Art(name + "4");
            });
        });
    }

    /// <summary>An effect in three clips: start (its end is told by StartEnd), loop, and end.</summary>
    static GameObject Stage<T>(string name, float length, string endEvent) where T : Component, new()
    {
        return Prefab(name, p =>
        {
            // A 3 by 3 sprite whose clip fires endEvent at its end; T is added after the Animator.
            Show(p, name, true, 3, 3);
            Animated(p, length, endEvent);
            Add<T>(p);
        });
    }

    static GameObject Puddle()
    {
        return Prefab("FlaqueEau", p =>
        {
            Hazard(p, 0.8f);
            // The hazard body's own sprite is hidden; the puddle's look comes from MultiAnim's
            // three prefabs.
            p.GetComponent<SpriteRenderer>().enabled = false;
            Add<MultiAnim>(p, m =>
            {
                // The start clip (0.5) calls StartEnd; the move prefab is a plain 2 by 2 sprite
                // with no Animator; the end clip (1) calls DestroyAnime.
                m.PrefabAnimStart = Stage<AnimeStartFin>("FlaqueStart", 0.5f, "StartEnd");
                m.PrefabAnimMove = Prefab("FlaqueMove", f => Show(f, "FlaqueMove", true, 2, 2));
                m.PrefabAnimEnd = Stage<DestroyFinAnime>("FlaqueFin", 1, "DestroyAnime");
            });
            // SpeedModifier gets VitesseModifier 4, TempAvecVitesseModifier 3 and Duree 2.5.
            Add<SpeedModifier>(p, s => { s.VitesseModifier = 4; s.TempAvecVitesseModifier = 3; s.Duree = 2.5f; });
        });
    }

    static GameObject Whirlpool()
    {
        // Hazard is not used here: the root has the Events tag, a rigidbody and a sound of length
        // 10, but no sprite and no collider.
        return Prefab("Tourbillon", p =>
        {
            p.tag = "Events";
            Add<Rigidbody>(p);
            Sound(p, "Tourbillon", 10);
            Add<MultiAnim>(p, m =>
            {
                m.PrefabAnimStart = Stage<AnimeStartFin>("TourbillonStart", 1, "StartEnd");
                // The pull is the loop's trigger, so it ends when the loop goes; Tourbillon on the
                // root gets its messages through the root's rigidbody.
                m.PrefabAnimMove = Prefab("TourbillonMove", f =>
                {
                    Show(f, "TourbillonMove", true, 6, 6);
                    Add<SphereCollider>(f, c => { c.radius = 3; c.isTrigger = true; });
                });
                m.PrefabAnimEnd = Stage<DestroyFinAnime>("TourbillonFin", 6, "DestroyAnime");
                // TourbillonEnd is added to the end prefab after Stage has built it, next to its
                // DestroyFinAnime.
                m.PrefabAnimEnd.AddComponent<TourbillonEnd>();
            });
            // Delay gets TimeDelay 0.5; Duree gets Duration 6, the same length as the end clip.
            Add<Delay>(p, d => d.TimeDelay = 0.5f);
            Add<Duree>(p, d => d.Duration = 6);
            Add<Tourbillon>(p);
        });
    }

    static GameObject Shark()
    {
        return Prefab("Requin", p =>
        {
            Add<AnimRequin>(p, a =>
            {
                // The start and move prefabs both use AnimeStartFinRequin; their clips end with
                // StartEnd after 1 and MoveEnd after 2, while the end prefab is built by hand.
                a.PrefabAnimStart = Stage<AnimeStartFinRequin>("RequinStart", 1, "StartEnd");
                a.PrefabAnimMove = Stage<AnimeStartFinRequin>("RequinMove", 2, "MoveEnd");
                a.PrefabAnimEnd = Prefab("RequinFin", f =>
                {
                    Show(f, "RequinFin", true, 3, 3);
                    Animated(f, 1.5f, "DestroyAnime");
                    Add<DestroyFinAnime>(f);
                    // The bite child is named Requin, so Hazard gives it the sprite and clip
                    // "Requin".
                    GameObject bite = Make("Requin", 0, 0, f);
                    Hazard(bite, 0.8f);
                    // After Hazard, the tag Events is reset to Untagged and the sprite is hidden,
                    // so only the trigger sphere, the rigidbody, the sound and the Requin script
                    // remain in play.
                    bite.tag = "Untagged";
                    bite.GetComponent<SpriteRenderer>().enabled = false;
                    Add<Requin>(bite);
                });
            });
            Add<RequinRode>(p);
        });
    }
}
