// Playing a world: J23 spawning, J24 moving, J25 blink and time out, J26 penning, J27 combos,
// J28 wrong pen, J29 falling, J30 moving pens, J31 pause, J32 restart and quit, J33 round end,
// J34 Warrior, J05 world sounds.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives whole levels through Play.World, scripted Play.Run commands (wait, key, drag, tap) and
/// raw Engine.Pointer plus Engine.Frame input, then checks objects found by name or tag,
/// PlayerPrefs values and printed display lines. Every test opens its own world, at times with a
/// mode name and a sound setting. Play.Loose and Play.NextLoose hand back the animals the tests act
/// on, optionally by side, and drags aim them at drop objects.
/// </summary>
public class WorldTests
{
    /// <summary>
    /// GameObject.Find returns null for a missing name, so this throws if the object is gone.
    /// </summary>
    static float Y(string name) { return GameObject.Find(name).transform.position.y; }

    [Fact]
    public void J23_AnimalsSpawnByTheTableNamedAndTaggedAndSpaceGivesComboPoints()
    {
        // Shop flag off so the first run spawns no golden animal.
        PlayerPrefs.SetInt("AnimauxShop1", 0);
        // A stale combo that the world start must reset to 0.
        PlayerPrefs.SetInt("ScoreCombo", 55);
        Play.World("World1Vache");
        Assert.Equal(0, PlayerPrefs.GetInt("ScoreCombo"));
        // Nothing is loose at 1.9 seconds; at 12.3 seconds exactly five are.
        Play.Run("wait 1.9");
        Assert.Empty(Play.Loose());
        Play.Run("wait 10.4");
        GameObject[] loose = Play.Loose();
        Assert.Equal(5, loose.Length);
        Assert.All(loose, a => Assert.Matches("^Animal(Droit|Gauche)[0-9]+$", a.name));
        Assert.DoesNotContain(Engine.Look(), l => l.Contains("AnimalOr"));
        // From a combo of 0, the space key is expected to leave 800.
        Play.Run("key space");
        Assert.Equal(800, PlayerPrefs.GetInt("ScoreCombo"));

        // With the flag on, a golden sprite must show within 25 seconds; the flag is cleared
        // afterwards for later tests.
        PlayerPrefs.SetInt("AnimauxShop1", 1);
        Play.World("World1Vache");
        Play.Run("wait 25");
        Assert.Contains(Engine.Look(), l => l.Contains("sprite AnimalOr"));
        PlayerPrefs.SetInt("AnimauxShop1", 0);
    }

    [Fact]
    public void J23_WarriorSendsOneSickAnimalAtATime()
    {
        Play.World("World1Vache", "Warrior");
        int most = 0;
        // 120 samples 0.25 s apart cover 30 seconds; the peak count of animals with Seek must be
        // exactly one.
        for (int i = 0; i < 30 * 4; i++)
        {
            Play.Run("wait 0.25");
            most = System.Math.Max(most, Play.Loose().Count(a => a.GetComponent<Seek>() != null));
        }
        Assert.Equal(1, most);
    }

    [Fact]
    public void J24_AnimalsStayInTheFieldAndDecorTurns()
    {
        Play.World("World1Vache");
        float mill = GameObject.Find("Moulin").transform.eulerAngles.z;
        // Each second for 30 seconds, every loose animal must stay within x ±9.3 and y ±6; the
        // mill's z angle must change by the end.
        for (int i = 0; i < 30; i++)
        {
            Play.Run("wait 1");
            foreach (GameObject a in Play.Loose())
            {
                Vector3 p = a.transform.position;
                Assert.InRange(p.x, -9.3f, 9.3f);
                Assert.InRange(p.y, -6, 6);
            }
        }
        Assert.NotEqual(mill, GameObject.Find("Moulin").transform.eulerAngles.z);
    }

    [Fact]
    public void J24_PlatformCarriesTheAnimalsOnIt()
    {
        Play.World("World7Jungle");
        bool carried = false;
        // Polls every 0.1 s for up to 40 seconds and stops early once an animal is parented to
        // Plateforme.
        for (int i = 0; i < 40 * 10 && !carried; i++)
        {
            Play.Run("wait 0.1");
            carried = Play.Loose().Any(a => a.transform.parent != null && a.transform.parent.name == "Plateforme");
        }
        Assert.True(carried);
    }

    [Fact]
    public void J25_LooseAnimalsBlinkThenEndTheRound()
    {
        Play.World("World1Vache");
        // At 28 seconds the first spawned animal (index 0, either side) must blink, its tail too,
        // while the end-of-world animation stays disabled.
        Play.Run("wait 28");
        GameObject first = Play.Loose().First(a => a.name == "AnimalDroit0" || a.name == "AnimalGauche0");
        Assert.Contains("state Clignote", Play.Shown(first.name));
        Assert.Contains("Clignote", Play.Shown(first.name + "/Queue"));
        Assert.False(GameObject.Find("ManagerAnimation").GetComponent<AnimeFinMonde>().enabled);
        // Ten seconds on it is flagged for destruction, and three more bring the score menu.
        Play.Run("wait 10");
        Assert.True(first.GetComponent<ControlAnimal>().flagAdetruire);
        Play.Run("wait 3");
        Assert.NotNull(GameObject.Find("MenuScore(Clone)"));
    }

    [Fact]
    public void J26_HeldAnimalGrowsAndWalksOnWhenDroppedOutsideAPen()
    {
        Play.World("World1Vache");
        GameObject animal = Play.NextLoose("");
        Vector3 scale = animal.transform.localScale;
        // Pointer down on the animal's screen point for one frame doubles its scale and leaves its
        // tail without a color.
        Engine.Pointer(true, Engine.ScreenPoint(animal));
        Engine.Frame();
        Assert.Equal(scale * 2, animal.transform.localScale);
        Assert.DoesNotContain("color", Play.Shown(animal.name + "/Queue"));
        // Moving to screen point (400, 240) and releasing there restores the scale, tags it
        // HorsEnclos, and it must move again within 0.5 s.
        Engine.Pointer(true, new Vector3(400, 240, 0));
        Engine.Frame();
        Engine.Pointer(false, new Vector3(400, 240, 0));
        Engine.Frame();
        Assert.Equal(scale, animal.transform.localScale);
        Assert.Equal("HorsEnclos", animal.tag);
        Vector3 at = animal.transform.position;
        Play.Run("wait 0.5");
        Assert.NotEqual(at, animal.transform.position);
    }

    [Fact]
    public void J26_TenAnimalsInTheirPenClearItForTenPointsEach()
    {
        Play.World("World1Vache");
        GameObject first = Play.NextLoose("Gauche");
        // A penned animal goes to layer 9 and can no longer be picked.
        Play.Run("drag " + first.name + " DropEnclosGauche");
        Assert.Equal("EnclosGauche", first.tag);
        Assert.Equal(9, first.layer);
        Assert.False(first.GetComponent<ControlAnimal>().CanPick);
        // Loops until nine left animals are penned; right ones are penned on the way but not
        // counted, with 1.1 s after each drag.
        for (int penned = 1; penned < 9;)
        {
            GameObject animal = Play.NextLoose("");
            string side = animal.name.StartsWith("AnimalGauche") ? "Gauche" : "Droit";
            Play.Run("drag " + animal.name + " DropEnclos" + side, "wait 1.1");
            if (side == "Gauche") penned++;
        }
        Play.Run("wait 3");
        GUIText score = GameObject.Find("HUD/ScoreCurrent").guiText;
        int before = int.Parse(score.text);
        // Dropping the tenth turns the score green at once; 0.1 s later ten +10 popups and ten
        // smoke puffs show, no EnclosGauche animals remain, the score has risen 100 (10 × 10) and
        // is white again.
        Play.Run("drag " + Play.NextLoose("Gauche").name + " DropEnclosGauche", "wait 0.05");
        Assert.True(score.color.g > score.color.r, "green");
        Play.Run("wait 0.1");
        Assert.Equal(10, Engine.Look().Count(l => l.StartsWith("+10(Clone)") && l.Contains("sprite +10")));
        Assert.Equal(10, Engine.Look().Count(l => l.StartsWith("FumeeDisparition(Clone)")));
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("EnclosGauche"), a => a);
        Assert.Equal((before + 100).ToString(), score.text);
        Assert.Equal(Color.white, score.color);
    }

    [Fact]
    public void J27_QuickDropsOnOneSideGiveCombos()
    {
        Play.World("World1Vache");
        // Waits up to 30 seconds in 0.1 s steps for four left animals.
        for (int i = 0; i < 30 * 10 && Play.Loose("Gauche").Length < 4; i++) Play.Run("wait 0.1");
        string[] gauche = Play.Loose("Gauche").Select(a => a.name).ToArray();
        // Four drags with no wait between them must show Combo1 and store 40 both in PlayerPrefs
        // and in MouseDrag.iScoreCombo.
        foreach (string name in gauche.Take(4)) Play.Run("drag " + name + " DropEnclosGauche");
        Assert.NotNull(Play.Shown("Combo1(Clone)"));
        Assert.Equal(40, PlayerPrefs.GetInt("ScoreCombo"));
        Assert.Equal(40, MouseDrag.iScoreCombo);
    }

    [Fact]
    public void J28_J33_WrongPenEndsTheRoundAndBringsTheScoreMenu()
    {
        Play.World("World1Vache");
        GameObject right = Play.NextLoose("Gauche");
        // One correct drop first, so the score is 10 when the wrong one ends the round.
        Play.Run("drag " + right.name + " DropEnclosGauche");
        GameObject wrong = Play.NextLoose("Gauche");
        Play.Run("drag " + wrong.name + " DropEnclosDroit");
        // At once the wrong animal explodes, spawning stops and pause can't be clicked, while
        // music is still in game mode.
        Assert.True(Music.instance.isInGame);
        Assert.Contains("state Explose", Play.Shown(wrong.name));
        Assert.False(GameObject.Find("SpawnManager").GetComponent<SpawnManager>().enabled);
        Assert.False(Play.Clickable("BoutonPause"));
        // After 1.1 s Finish shows with a score of 10; a further second brings the score menu,
        // removes the pause button and leaves game music mode without track three.
        Play.Run("wait 1.1");
        Assert.NotNull(Play.Shown("Finish"));
        Assert.Contains("text \"10\"", Play.Shown("HUD/ScoreCurrent"));
        Play.Run("wait 1");
        Assert.NotNull(GameObject.Find("MenuScore(Clone)"));
        Assert.Null(GameObject.Find("BoutonPause"));
        Assert.False(Music.instance.isInGame);
        Assert.DoesNotContain(Engine.Look(), l => l.Contains("Tidy up 3"));
    }

    [Fact]
    public void J29_AnimalDroppedOnAHoleFallsAwayForMinusTen()
    {
        // Both hole worlds run; only the ice world must play the Plouf splash.
        foreach (string world in new[] { "World6Foret", "World4Glace" })
        {
            Play.World(world);
            GameObject animal = Play.NextLoose("");
            Play.Run("drag " + animal.name + " Trou", "wait 1.5");
            // Unity's bool conversion is false for a destroyed object, so the animal must be gone
            // after 1.5 s.
            Assert.False(animal);
            Assert.Equal(world == "World4Glace", Engine.Look().Any(l => l.StartsWith("Plouf(Clone)") && l.EndsWith("plays Plouf")));
            Play.Run("wait 2");
            // Two seconds later the HUD must show -10 in red.
            Assert.Contains("text \"-10\" color (1, 0, 0, 1)", Play.Shown("HUD/ScoreCurrent"));
        }
    }

    [Fact]
    public void J30_PensSwingBetweenTheirBoundsFasterLaterAndStopAtTheEnd()
    {
        Play.World("World1Vache");
        // Min starts at 9 and max at -9 so the first sample replaces both.
        float low = 9, high = -9, lowRight = 9, highRight = -9;
        // Over 25 seconds the left pen must swing between y 0 and 3 and the right one between -4.5
        // and 0, each within 0.1.
        for (int i = 0; i < 25 * 10; i++)
        {
            Play.Run("wait 0.1");
            low = System.Math.Min(low, Y("EnclosGauche"));
            high = System.Math.Max(high, Y("EnclosGauche"));
            lowRight = System.Math.Min(lowRight, Y("EnclosDroit"));
            highRight = System.Math.Max(highRight, Y("EnclosDroit"));
        }
        Assert.InRange(low, -0.1f, 0.1f);
        Assert.InRange(high, 2.9f, 3.1f);
        Assert.InRange(lowRight, -4.6f, -4.4f);
        Assert.InRange(highRight, -0.1f, 0.1f);
        // Movement over 0.2 s is measured now and again 6 seconds later; the later one must exceed
        // 1.5 times the first.
        float before = Y("EnclosGauche");
        Play.Run("wait 0.2");
        float slow = System.Math.Abs(Y("EnclosGauche") - before);
        Play.Run("wait 6");
        before = Y("EnclosGauche");
        Play.Run("wait 0.2");
        Assert.True(System.Math.Abs(Y("EnclosGauche") - before) > slow * 1.5f);

        // A wrong drop ends the round, after which the left pen must not move for a second.
        Play.Run("drag " + Play.NextLoose("Gauche").name + " DropEnclosDroit");
        before = Y("EnclosGauche");
        Play.Run("wait 1");
        Assert.Equal(before, Y("EnclosGauche"));
    }

    [Fact]
    public void J31_PauseStopsTimeHidesPlayAndReturns()
    {
        Play.World("World1Vache");
        // One second after pausing, time is stopped, the shade and pause menu show, the HUD score,
        // animals and pens are hidden, and the opening pause menu object is gone.
        Play.Run("wait 3", "tap BoutonPause", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Play.Shown("OmbreTotale"));
        Assert.Null(Play.Shown("HUD/ScoreCurrent"));
        Assert.NotNull(Play.Shown("MenuPause(Clone)"));
        Assert.Null(GameObject.Find("MenuPauseDepart(Clone)"));
        Assert.DoesNotContain(Engine.Look(), l => l.StartsWith("Animal") || l.StartsWith("Enclos"));
        // An animal must keep its position through a paused second.
        Vector3 at = Play.Loose().First().transform.position;
        Play.Run("wait 1");
        Assert.Equal(at, Play.Loose().First().transform.position);

        // Return shows the exit menu; 0.7 s after the tap time runs and the shade is gone, but the
        // score only comes back a second later.
        Play.Run("tap ReturnToGame", "wait 0.2");
        Assert.NotNull(Play.Shown("MenuPauseSortie(Clone)"));
        Play.Run("wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Play.Shown("OmbreTotale"));
        Assert.Null(Play.Shown("HUD/ScoreCurrent"));
        Play.Run("wait 1");
        Assert.NotNull(Play.Shown("HUD/ScoreCurrent"));
        Assert.Contains(Engine.Look(), l => l.StartsWith("Animal"));
    }

    [Fact]
    public void J32_PauseMenuRestartsTheLevelOrQuitsToLevelChoice()
    {
        Play.World("World2Plage");
        // Restart must reload World2Plage as the last printed line with time running; Quitter
        // loads SceneChoixLevel, leaves game music mode and plays track one.
        Play.Run("wait 3", "tap BoutonPause", "wait 1", "tap Restart");
        Assert.Equal("scene World2Plage", Play.Printed.Last());
        Play.Run("wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Play.Run("wait 3", "tap BoutonPause", "wait 1", "tap Quitter");
        Assert.Equal("scene SceneChoixLevel", Play.Printed.Last());
        Play.Run("wait 0.1");
        Assert.False(Music.instance.isInGame);
        Assert.Contains(Engine.Look(), l => l.EndsWith("plays Tidy up 1"));
    }

    [Fact]
    public void J34_J02_WarriorAnimalsAreFasterAndGreyCloudsDriftMusicIsFaster()
    {
        Play.World("World1Vache", "Warrior");
        // Warrior plays track three at pitch 1.2; 0.1 s in an animal has speed 2.5 and a grey
        // tint, and by 14 seconds the cloud Animator speed is no longer 1.
        Assert.Contains("plays Tidy up 3 pitch 1.2", Play.Shown("MusicGlobal/Tidy up 3 Global"));
        GameObject animal = Play.NextLoose("");
        Play.Run("wait 0.1");
        Assert.Equal(2.5f, animal.GetComponent<ControlAnimal>().Speed);
        Assert.Contains("color (0.7, 0.7, 0.7, 1)", Play.Shown(animal.name));
        Play.Run("wait 14");
        Assert.NotEqual(1, GameObject.Find("NuagesWarrior").GetComponent<Animator>().speed);

        // Classic plays track three with no pitch and has no NuagesWarrior object.
        Play.World("World1Vache", "Classic");
        Assert.Contains("plays Tidy up 3", Play.Shown("MusicGlobal/Tidy up 3 Global"));
        Assert.DoesNotContain("pitch", Play.Shown("MusicGlobal/Tidy up 3 Global"));
        Assert.Null(GameObject.Find("NuagesWarrior"));
    }

    [Fact]
    public void J05_GoSoundAtStartAndAnimalCryWhenPickedUnlessSoundIsOff()
    {
        Play.World("World1Vache");
        // The ?? "" turns a missing Go display into a failed assert rather than a null argument.
        Assert.Contains("plays Go", Play.Shown("Go") ?? "");
        GameObject animal = Play.NextLoose("");
        // Picking must play one of the two cries; the animal is released before the next world
        // loads.
        Engine.Pointer(true, Engine.ScreenPoint(animal));
        Engine.Frame();
        Assert.Matches("plays Cri[12]", Play.Shown(animal.name));
        Engine.Pointer(false, Engine.ScreenPoint(animal));
        Engine.Frame();

        // With the third argument 0, the Go source must not be playing.
        Play.World("World1Vache", "Classic", 0);
        Assert.False(GameObject.Find("Go").GetComponent<AudioSource>().isPlaying);
    }
}
