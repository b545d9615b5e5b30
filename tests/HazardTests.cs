// Hazards and bonuses: J33 their end with the round, J35 spawners, J36 eagle, J37 plane, J38 ball,
// J39 fox, J40 shark, J41 spiky fish, J42 storm, J43 tornado, J44 whirlpool, J45 hole, J46 TNT,
// J47 wolf trap, J48 speed zone, J49 sickness and cure, J50 gifts, J51 effects. An animal is set on
// a hazard where the test needs them to meet.
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests
{
    /// <summary>A loose healthy animal, to be set on a hazard.</summary>
    static GameObject Animal(string side = "")
    {
        // Frames run one at a time, up to 1200, until an animal qualifies; if none does, First
        // throws InvalidOperationException.
        for (int i = 0; i < 20 * 60 && !Healthy(side).Any(); i++) Engine.Frame();
        return Healthy(side).First();
    }

    static System.Collections.Generic.IEnumerable<GameObject> Healthy(string side)
    {
        // Healthy means loose, with no Seek component, which J49 treats as the mark of a sick
        // animal, and not frozen by the storm (isGeler).
        return Play.Loose(side).Where(a => a.GetComponent<Seek>() == null && !a.GetComponent<ControlAnimal>().isGeler);
    }

    /// <summary>
    /// Only the world position is copied; the tests then let frames run so the meeting can take
    /// effect.
    /// </summary>
    static void Put(GameObject animal, GameObject on) { animal.transform.position = on.transform.position; }

    [Fact]
    public void J33_RoundEndStopsEverySpawnerAndNothingThrows()
    {
        foreach (string world in new[] { "World2Plage", "World4Glace", "World8Ciel" })
        {
            Play.World(world);
            int errors = Engine.Errors.Count;
            // Dragging a left-side animal into the right pen must end the round, with the score
            // menu shown within 5 seconds.
            Play.Run("drag " + Play.NextLoose("Gauche").name + " DropEnclosDroit");
            Assert.NotNull(Play.Await("MenuScore(Clone)", 5));
            // 80 checks 0.25 s apart cover 20 seconds, and no Events-tagged object may exist at
            // any of them.
            for (int i = 0; i < 20 * 4; i++)
            {
                Play.Run("wait 0.25");
                Assert.Empty(GameObject.FindGameObjectsWithTag("Events"));
            }
            // The error count is taken per world, so only errors raised during that world's round
            // count.
            Assert.Equal(errors, Engine.Errors.Count);
        }
    }

    [Fact]
    public void J35_SpawnersKeepToTheirBoxesCountsAndSickness()
    {
        Play.World("World2Plage");
        int most = 0;
        GameObject shark = null;
        // 120 samples at 0.25 s cover 30 seconds; most keeps the highest number of Events objects
        // seen at once, which must stay between 1 and 3.
        for (int i = 0; i < 30 * 4; i++)
        {
            Play.Run("wait 0.25");
            GameObject[] events = GameObject.FindGameObjectsWithTag("Events");
            most = System.Math.Max(most, events.Length);
            foreach (GameObject e in events.Where(e => e.name.StartsWith("Cadeaux") || e.name.StartsWith("TNT")))
            {
                Assert.InRange(e.transform.position.x, -4, 4);
                Assert.InRange(e.transform.position.y, -3, 3);
            }
            Assert.Null(GameObject.Find("CaisseSoins(Clone)"));
            // The first shark seen is kept, and its position is checked once the loop ends.
            shark = shark ?? GameObject.Find("Requin(Clone)");
        }
        Assert.InRange(most, 1, 3);
        Assert.InRange(shark.transform.position.x, -4, 4);
        Assert.InRange(shark.transform.position.y, -2.5f, 2.5f);

        // In World7Jungle on Warrior a care crate must appear, with a loose animal already sick
        // and exactly one crate among the events.
        Play.World("World7Jungle", "Warrior");
        Play.Await("CaisseSoins(Clone)");
        Assert.Contains(Play.Loose(), a => a.GetComponent<Seek>() != null);
        Assert.Single(GameObject.FindGameObjectsWithTag("Events").Where(e => e.name.StartsWith("Caisse")));
    }

    [Fact]
    public void J36_EagleCarriesAnAnimalToTheOtherCloudUnlessTapped()
    {
        Play.World("World8Ciel");
        GameObject eagle = Play.Await("Aigle(Clone)");
        Play.Run("wait 1.5");
        GameObject animal = Animal();
        Put(animal, eagle);
        Play.Run("wait 0.1");
        // The animal is carried by becoming a child of the eagle, and the cloud animator stops
        // while it is held.
        Assert.Equal(eagle.transform, animal.transform.parent);
        Assert.Equal(0, GameObject.Find("Nuages").GetComponent<Animator>().speed);
        // A tap sets the animal back to no parent, makes it pickable and restarts the clouds at
        // speed 1.
        Play.Run("tap Aigle(Clone)");
        Assert.Null(animal.transform.parent);
        Assert.True(animal.GetComponent<ControlAnimal>().CanPick);
        Assert.Equal(1, GameObject.Find("Nuages").GetComponent<Animator>().speed);

        Play.World("World8Ciel");
        eagle = Play.Await("Aigle(Clone)");
        Play.Run("wait 1.5");
        GameObject carried = Animal();
        Put(carried, eagle);
        // Carried for 6 seconds, the animal costs the round: the end animation manager is gone or
        // shows a failure, and spawning has stopped.
        Play.Run("wait 6");
        Assert.True(GameObject.Find("ManagerAnimation") == null || GameObject.Find("ManagerAnimation").GetComponent<AnimeFinMonde>().flagFail);
        Assert.False(GameObject.Find("SpawnManager").GetComponent<SpawnManager>().enabled);
    }

    [Fact]
    public void J37_PlaneRemovesTheAnimalsItMeetsAndTurnsWhenTapped()
    {
        Play.World("World8Ciel");
        GameObject plane = Play.Await("Avion(Clone)");
        Play.Run("wait 0.3");
        float heading = plane.transform.eulerAngles.z;
        Play.Run("tap Avion(Clone)");
        // Tapping turns the plane by 180 degrees, compared to one decimal place; a heading of 270
        // must read 90 afterwards.
        Assert.Equal((heading + 180) % 360, plane.transform.eulerAngles.z, 1);
        int score = Play.Score();
        GameObject animal = Animal();
        Put(animal, plane);
        Play.Run("wait 0.6");
        // Assert.False on a GameObject uses Object's implicit bool, which is false once the object
        // is destroyed, so this checks the animal was removed.
        Assert.False(animal);
        // Each lost animal costs 10 points; other tests use <= where more than one loss may happen
        // during the wait.
        Assert.Equal(score - 10, Play.Score());
        Play.Run("wait 4");
        Assert.False(plane);
    }

    [Fact]
    public void J38_BallCrushesLooseAnimalsAndBreaksOnTheSecondTap()
    {
        Play.World("World6Foret");
        GameObject ball = Play.Await("Boule(Clone)");
        Play.Run("wait 0.5");
        int score = Play.Score();
        GameObject animal = Animal();
        Put(animal, ball);
        Play.Run("wait 0.1");
        // Within 0.1 s the animal is only flagged for removal, while at least 10 points are
        // already gone.
        Assert.True(animal.GetComponent<ControlAnimal>().flagAdetruire);
        Assert.True(Play.Score() <= score - 10);
        Play.Run("tap Boule(Clone)");
        Animator anim = ball.GetComponent<Animator>();
        // The first tap sets Fissure alone; the second sets Casse.
        Assert.True(anim.GetBool("Fissure"));
        Assert.False(anim.GetBool("Casse"));
        Play.Run("tap Boule(Clone)");
        Assert.True(anim.GetBool("Casse"));
        Vector3 at = ball.transform.position;
        Play.Run("wait 0.5");
        // Once broken, the ball keeps the same position over the next half second.
        Assert.Equal(at, ball.transform.position);
    }

    [Fact]
    public void J39_FoxEatsThreeThenLeavesAndAMoleTrapSwallowsIt()
    {
        Play.World("World5Ferme");
        GameObject fox = Play.Await("Renard(Clone)");
        Renard renard = fox.GetComponent<Renard>();
        Play.Run("wait 1.5");
        Play.Run("tap Renard(Clone)");
        int score = Play.Score();
        // Animals are fed one at a time, up to 30 tries, until the score is down by 30, that is
        // three animals at 10 each.
        for (int tries = 0; tries < 30 && Play.Score() > score - 30; tries++)
        {
            Put(Animal(), fox);
            Play.Run("wait 0.3");
        }
        Assert.Equal(score - 30, Play.Score());
        Assert.True(renard.bDirectionSortie);
        Vector3 last = fox.transform.position;
        // The frame runs after each position is recorded, so last holds the fox's final place
        // before it was destroyed; it must vanish within 900 frames and within 1 unit of a spawn
        // point.
        for (int i = 0; i < 15 * 60 && fox; i++, Engine.Frame()) last = fox.transform.position;
        Assert.False(fox);
        Assert.True(new[] { "SpawnDroit", "SpawnGauche" }.Any(s => Vector3.Distance(last, GameObject.Find(s).transform.position) < 1));

        Play.World("World5Ferme");
        fox = Play.Await("Renard(Clone)");
        GameObject trap = Play.Await("PiegeTaupe(Clone)");
        // The fox is put back on the mole trap every 0.3 s, up to ten times, until the trap has
        // taken it.
        for (int tries = 0; tries < 10 && fox; tries++)
        {
            fox.transform.position = trap.transform.position;
            Play.Run("wait 0.3");
        }
        Play.Run("wait 1.2");
        Assert.False(fox);
    }

    [Fact]
    public void J39_HungryFoxTouchingAWallLeavesByItsSpawnWhenItsTimeRunsOut()
    {
        Play.World("World5Ferme");
        GameObject fox = Play.Await("Renard(Clone)");
        Renard renard = fox.GetComponent<Renard>();
        // The fox is held at (5, -4.6) every frame until bDirectionSortie turns true.
        while (!renard.bDirectionSortie)
        {
            fox.transform.position = new Vector3(5, -4.6f, 0);
            Engine.Frame();
        }
        Vector3 last = fox.transform.position;
        for (int i = 0; i < 15 * 60 && fox; i++, Engine.Frame())
        {
            last = fox.transform.position;
            // On its way out it must stay within x of ±8.3 and y of ±5 on every frame.
            Assert.InRange(last.x, -8.3f, 8.3f);
            Assert.InRange(last.y, -5, 5);
        }
        Assert.False(fox);
        Assert.True(new[] { "SpawnDroit", "SpawnGauche" }.Any(s => Vector3.Distance(last, GameObject.Find(s).transform.position) < 1));
    }

    [Fact]
    public void J40_SharkSoundsDarkensTheWaterAnimatesAndBites()
    {
        // Sound level 1 is passed, and the shark has up to 16 seconds to appear.
        Play.World("World2Plage", "Classic", 1);
        SpriteRenderer water = GameObject.Find("RequinRode").GetComponent<SpriteRenderer>();
        GameObject shark = Play.Await("Requin(Clone)", 16);
        Play.Run("wait 0.1");
        Assert.EndsWith("plays Requin_a", Play.Shown("Requin_a"));
        Assert.True(water.color.a < 1);
        // The attack runs through three clones under the shark, start, move and end, awaited for
        // up to 7, 2 and 3 seconds; the bite is the Requin child of the end clone.
        Assert.NotNull(Play.Await("Requin(Clone)/RequinStart(Clone)", 7));
        Assert.NotNull(Play.Await("Requin(Clone)/RequinMove(Clone)", 2));
        GameObject bite = Play.Await("Requin(Clone)/RequinFin(Clone)/Requin", 3);
        int score = Play.Score();
        GameObject animal = Animal();
        Put(animal, bite);
        Play.Run("wait 0.5");
        Assert.False(animal);
        Assert.True(Play.Score() <= score - 10);
    }

    [Fact]
    public void J41_SpikyFishPopsAnimalsUntilThreeTapsRetractItsSpikes()
    {
        Play.World("World3Poisson");
        GameObject fish = Play.Await("PoissonPik(Clone)");
        Animator anim = fish.GetComponent<Animator>();
        Assert.False(anim.GetBool("Pik"));
        // The spikes come out by 2.1 seconds after the fish appears.
        Play.Run("wait 2.1");
        Assert.True(anim.GetBool("Pik"));
        int score = Play.Score();
        GameObject animal = Animal();
        Put(animal, fish);
        Play.Run("wait 0.1");
        // A popped animal gets its Eclate animator flag and costs exactly 10 points.
        Assert.True(animal.GetComponent<Animator>().GetBool("Eclate"));
        Assert.Equal(score - 10, Play.Score());
        // Two taps leave the spikes out; the third retracts them and turns the collider off.
        Play.Run("tap PoissonPik(Clone)", "tap PoissonPik(Clone)");
        Assert.True(anim.GetBool("Pik"));
        Play.Run("tap PoissonPik(Clone)");
        Assert.False(anim.GetBool("Pik"));
        Assert.False(fish.GetComponent<SphereCollider>().enabled);
    }

    [Fact]
    public void J42_StormFreezesLooseAnimalsAndThreeTapsFreeOne()
    {
        Play.World("World4Glace");
        Play.Await("TempeteGlace(Clone)");
        Play.Run("wait 0.05");
        // Right after the storm starts, the score HUD is hidden and spawning paused; the spawner
        // is back 2.1 s later and the HUD after 2 more.
        Assert.Null(Play.Shown("HUD/ScoreCurrent"));
        Assert.False(GameObject.Find("SpawnManager").GetComponent<SpawnManager>().enabled);
        Play.Run("wait 2.1");
        GameObject[] frozen = Play.Loose().Where(a => a.GetComponent<ControlAnimal>().isGeler).ToArray();
        Assert.NotEmpty(frozen);
        // Each frozen animal carries an ice block, found as a Glacon(Clone) child under the
        // animal's name.
        Assert.All(frozen, a => Assert.NotNull(GameObject.Find(a.name + "/Glacon(Clone)")));
        Assert.True(GameObject.Find("SpawnManager").GetComponent<SpawnManager>().enabled);
        Play.Run("wait 2");
        Assert.NotNull(Play.Shown("HUD/ScoreCurrent"));
        // The animal to tap must still exist and not be falling.
        GameObject animal = frozen.First(a => a && !a.GetComponent<ControlAnimal>().isFalling);
        Play.Run("tap " + animal.name);
        Assert.True(animal.GetComponent<ControlAnimal>().isGeler);
        // One tap cracks the ice to sprite Glacon2 but keeps the animal frozen; two more free it
        // and make it pickable.
        Assert.Contains("sprite Glacon2", Play.Shown(animal.name + "/Glacon(Clone)"));
        Play.Run("tap " + animal.name, "tap " + animal.name);
        Assert.False(animal.GetComponent<ControlAnimal>().isGeler);
        Assert.True(animal.GetComponent<ControlAnimal>().CanPick);
    }

    [Fact]
    public void J43_TornadoHoldsAnAnimalAndRemovesItAfterTwoAndAHalfSeconds()
    {
        Play.World("World6Foret");
        GameObject inner = Play.Await("Tornade(Clone)/Tourne/Aspiration");
        int score = Play.Score();
        GameObject animal = Animal();
        Put(animal, inner);
        Play.Run("wait 0.1");
        // The tornado's Aspiration child becomes the animal's parent and the animal stops moving;
        // 2.6 s after contact it is removed for 10 points.
        Assert.Equal(inner.transform, animal.transform.parent);
        Assert.False(animal.GetComponent<ControlAnimal>().IsMoving);
        Play.Run("wait 2.5");
        Assert.False(animal);
        Assert.Equal(score - 10, Play.Score());
    }

    [Fact]
    public void J44_WhirlpoolPullsAnimalsToTheCentreRemovesThemAndItsEndLetsTheOthersGo()
    {
        Play.World("World3Poisson");
        GameObject pool = Play.Await("Tourbillon(Clone)");
        Play.Run("wait 1");
        int score = Play.Score();
        GameObject near = Animal();
        // Two animals are put at fixed world points, (0.5, 0.5) and (2.8, 0): within 0.2 s the
        // first is removed, while the second is drawn to smaller x and stops moving on its own.
        near.transform.position = new Vector3(0.5f, 0.5f, 0);
        GameObject far = Play.Loose().First(a => a != near && a.GetComponent<Seek>() == null);
        far.transform.position = new Vector3(2.8f, 0, 0);
        Play.Run("wait 0.2");
        Assert.False(near);
        Assert.True(Play.Score() <= score - 10);
        Assert.True(far.transform.position.x < 2.8f);
        Assert.False(far.GetComponent<ControlAnimal>().IsMoving);
        // 5.5 s after the first wait the whirlpool is ending: an animal then put at x 2.8 is free
        // and moving once TourbillonFin appears, and one put near the centre survives.
        Play.Run("wait 4.3");
        GameObject pulled = Animal();
        pulled.transform.position = new Vector3(2.8f, 0, 0);
        Assert.NotNull(Play.Await("Tourbillon(Clone)/TourbillonFin(Clone)", 2));
        Play.Run("wait 0.1");
        Assert.Null(pulled.transform.parent);
        Assert.True(pulled.GetComponent<ControlAnimal>().IsMoving);
        GameObject late = Animal();
        late.transform.position = new Vector3(0.5f, 0.5f, 0);
        Play.Run("wait 1");
        Assert.True(late);
        Assert.Null(late.transform.parent);
        Play.Run("wait 5.2");
        Assert.False(pool);
    }

    [Fact]
    public void J45_HoleSwallowsLooseAnimalsAndClosesAfterThree()
    {
        Play.World("World4Glace");
        GameObject hole = Play.Await("Trou(Clone)");
        int score = Play.Score();
        for (int i = 0; i < 3; i++)
        {
            GameObject animal = Animal();
            Put(animal, hole);
            Play.Run("wait 1.4");
            Assert.False(animal);
        }
        Assert.Equal(score - 30, Play.Score());
        Assert.True(hole.GetComponent<Animator>().GetBool("Fin"));
        Assert.False(hole.GetComponent<SphereCollider>().enabled);
    }

    [Fact]
    public void J46_TntBlowsUpEveryLooseAnimalInReach()
    {
        Play.World("World2Plage");
        GameObject tnt = Play.Await("TNT(Clone)");
        Play.Run("wait 0.5");
        GameObject first = Animal();
        GameObject second = Play.Loose().First(a => a != first);
        // The second animal sits 1.5 units right of the TNT, so only the blast can reach it; the
        // two together cost at least 20 points.
        second.transform.position = tnt.transform.position + new Vector3(1.5f, 0, 0);
        int score = Play.Score();
        Put(first, tnt);
        Play.Run("wait 0.1");
        Assert.False(first);
        Assert.False(second);
        Assert.True(Play.Score() <= score - 20);
        Play.Run("wait 1");
        Assert.False(tnt);
    }

    [Fact]
    public void J47_WolfTrapCatchesTheFirstAnimalThenGoes()
    {
        Play.World("World6Foret");
        GameObject trap = Play.Await("PiegeALoup(Clone)");
        // The message lists the Events names and level time, to show what had spawned if no trap
        // came.
        Assert.True(trap, string.Join(",", GameObject.FindGameObjectsWithTag("Events").Select(e => e.name)) + " t " + Time.timeSinceLevelLoad);
        Play.Run("wait 0.5");
        int score = Play.Score();
        GameObject animal = Animal();
        Put(animal, trap);
        Play.Run("wait 0.1");
        Assert.False(animal);
        Assert.Equal(score - 10, Play.Score());
        // A second animal on the same trap survives, as the trap takes only the first, and 2 s
        // later the trap is gone.
        GameObject next = Animal();
        Put(next, trap);
        Play.Run("wait 0.1");
        Assert.True(next);
        Play.Run("wait 2");
        Assert.False(trap);
    }

    [Fact]
    public void J48_PuddleSpeedsAnimalsForAWhile()
    {
        Play.World("World7Jungle");
        GameObject puddle = null;
        // Up to 2400 frames are run until an Events object named with the FlaqueEau prefix exists.
        for (int i = 0; i < 40 * 60 && puddle == null; i++)
        {
            Engine.Frame();
            puddle = GameObject.FindGameObjectsWithTag("Events").FirstOrDefault(e => e.name.StartsWith("FlaqueEau"));
        }
        Assert.NotNull(puddle);
        Play.Run("wait 0.2");
        // Normal speed is 1.5 and the puddle raises it to 4; from the first contact, the first
        // animal is boosted at 0.1 s, the second is put in at 2.0 s and boosted at 2.1 s, the
        // first is back to 1.5 at 3.2 s, and at 5.2 s the puddle is gone and the second is back
        // too.
        GameObject animal = Healthy("").First(a => a.GetComponent<ControlAnimal>().Speed == 1.5f);
        Put(animal, puddle);
        Play.Run("wait 0.1");
        Assert.Equal(4, animal.GetComponent<ControlAnimal>().Speed);
        Play.Run("wait 1.9");
        GameObject late = Healthy("").First(a => a.GetComponent<ControlAnimal>().Speed == 1.5f);
        Put(late, puddle);
        Play.Run("wait 0.1");
        Assert.Equal(4, late.GetComponent<ControlAnimal>().Speed);
        Play.Run("wait 1.1");
        Assert.Equal(1.5f, animal.GetComponent<ControlAnimal>().Speed);
        Play.Run("wait 2");
        Assert.False(puddle);
        Assert.Equal(1.5f, late.GetComponent<ControlAnimal>().Speed);
    }

    [Fact]
    public void J49_SickAnimalDiesUnlessTheCrateCuresAndPensIt()
    {
        GameObject sick = null;
        // Up to three World1Vache rounds of 1800 frames each are tried to find an animal that has
        // turned sick.
        for (int round = 0; round < 3 && sick == null; round++)
        {
            Play.World("World1Vache", "Warrior");
            for (int i = 0; i < 30 * 60 && sick == null; i++)
            {
                Engine.Frame();
                sick = Play.Loose().FirstOrDefault(a => a.GetComponent<Seek>() != null);
            }
        }
        int score = Play.Score();
        // The sick animal must still be alive 4.9 s after it was first seen and gone by 5.2 s, at
        // a cost of 10 points.
        Play.Run("wait 4.9");
        Assert.True(sick);
        Play.Run("wait 0.3");
        Assert.False(sick);
        Assert.Equal(score - 10, Play.Score());

        Play.World("World7Jungle", "Warrior");
        GameObject crate = null;
        // Frames run, up to 3600, until a care crate and a sick animal exist at once; both are
        // looked up again every frame.
        for (int i = 0; i < 60 * 60 && !(crate && sick); i++)
        {
            Engine.Frame();
            crate = GameObject.Find("CaisseSoins(Clone)");
            sick = Play.Loose().FirstOrDefault(a => a.GetComponent<Seek>() != null);
        }
        Put(sick, crate);
        Play.Run("wait 0.1");
        // The crate removes the Seek component and pens the animal, with a tag starting Enclos,
        // and the animal is still alive 5.6 s after the cure.
        Assert.Null(sick.GetComponent<Seek>());
        Assert.StartsWith("Enclos", sick.tag);
        Play.Run("wait 5.5");
        Assert.True(sick);
    }

    [Fact]
    public void J50_GiftsPenOneAnimalItsColourOrAllAndGoWhenUntouched()
    {
        Play.World("World2Plage");
        GameObject bronze = Play.Await("CadeauxBronze(Clone)");
        GameObject animal = Animal();
        // A bronze gift pens only the animal that touched it, so the loose count falls by exactly
        // one.
        int others = Play.Loose().Length - 1;
        Put(animal, bronze);
        Play.Run("wait 0.1");
        Assert.StartsWith("Enclos", animal.tag);
        Assert.Equal(others, Play.Loose().Length);

        GameObject silver = Play.Await("CadeauxArgent(Clone)");
        GameObject gauche = Animal("Gauche");
        Play.Run("wait 0.05");
        // The right-side count is read just before the silver gift, which must pen every left
        // animal and leave the right side unchanged.
        int droit = Play.Loose("Droit").Length;
        Put(gauche, silver);
        Play.Run("wait 0.1");
        Assert.Empty(Play.Loose("Gauche"));
        Assert.Equal(droit, Play.Loose("Droit").Length);

        GameObject gold = Play.Await("CadeauxOr(Clone)");
        // Gold pens every loose animal on both sides.
        Put(Animal(), gold);
        Play.Run("wait 0.1");
        Assert.Empty(Play.Loose());

        GameObject untouched = Play.Await("CadeauxBronze(Clone)");
        // A gift nobody touches is gone within 8.6 s of appearing.
        Play.Run("wait 8.6");
        Assert.False(untouched);
    }

    [Fact]
    public void J51_EffectsEndWithTheirClipsFollowTheirZonesAndLayers()
    {
        Play.World("World8Ciel");
        // The world score text must draw on the Score sorting layer.
        Assert.Equal("Score", GameObject.Find("ScoreMonde").GetComponent<MeshRenderer>().sortingLayerName);
        AnimationNuages clouds = GameObject.Find("Nuages").GetComponent<AnimationNuages>();
        Play.Run("wait 0.1");
        // The cloud flags are read at 0.1 s, 3.1 s and 5.95 s: started, half past, then no longer
        // started.
        Assert.True(clouds.isStartAnim);
        Play.Run("wait 3");
        Assert.True(clouds.isHalfPast);
        Play.Run("wait 2.85");
        Assert.False(clouds.isStartAnim);

        GameObject cloud = GameObject.Find("FondCiel/NuageAnime");
        bool inside = false, outside = false;
        // 140 samples 0.1 s apart cover 14 s; rain particles must show exactly while the cloud is
        // inside x from -1 to 3 and y from -3.5 to 3.5, and the cloud must be seen both inside and
        // outside.
        for (int i = 0; i < 14 * 10; i++)
        {
            Play.Run("wait 0.1");
            Vector3 p = cloud.transform.position;
            bool zone = p.y > -3.5f && p.y < 3.5f && p.x < 3 && p.x > -1;
            Assert.Equal(zone, Play.Shown("FondCiel/NuageAnime/Pluie")?.EndsWith("particles") == true);
            inside |= zone;
            outside |= !zone;
        }
        Assert.True(inside && outside);

        Play.World("World2Plage");
        GameObject gift = Play.Await("CadeauxBronze(Clone)");
        Play.Run("wait 0.1");
        // Appearance smoke shows with the gift and is gone 0.6 s later.
        Assert.NotNull(Play.Shown("FumeeApparition(Clone)"));
        Play.Run("wait 0.5");
        Assert.Null(GameObject.Find("FumeeApparition(Clone)"));
        Play.Run("drag " + Animal("Gauche").name + " DropEnclosGauche");
        Play.Run("drag " + Animal("Gauche").name + " DropEnclosDroit", "wait 0.1");
        // After these two drags a ParticlesDisparition clone must exist and draw on the
        // DessusEnclos layer.
        Assert.Equal("DessusEnclos", GameObject.Find("ParticlesDisparition(Clone)").GetComponent<Renderer>().sortingLayerName);
    }
}
