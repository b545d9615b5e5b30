// J01 splash, J02 music (menu part), J22 thresholds and quality.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the start-up sequence by scripted runs: Play is fed commands such as "wait" and "look",
/// and the printed lines (scene loads, object states, sounds) are searched for the splash fade, the
/// menu music order and the saved thresholds. The quality test swaps Application.platform and
/// SystemInfo.systemMemorySize around a fresh ResetScore object, then restores both before
/// asserting so the swap doesn't leak.
/// </summary>
public class StartTests
{
    [Fact]
    public void J01_SplashFadesInThenOutThenLoadsAccueil()
    {
        // Looks fall at 2, 4 and 4.75 seconds, so the fade-in, full and fade-out states can each
        // be caught, and the run must end with the Accueil load.
        string[] printed = Play.NewRun("wait 2", "look", "wait 2", "look", "wait 0.75", "look", "wait 0.5");
        Assert.Equal("scene Intro", printed[0]);
        Assert.Contains("Splash (0, 0) sprite Splash color (1, 1, 1, 0.5)", printed);
        // This exact string only matches a Splash line printed with no color suffix.
        Assert.Contains("Splash (0, 0) sprite Splash", printed);
        Assert.Contains(printed, l => l.StartsWith("Splash") && l.Contains("(1, 1, 1, 0.25)"));
        Assert.Equal("scene Accueil", printed.Last());
    }

    [Fact]
    public void J02_MenusPlayTrackOneThenLoopTrackTwoThroughLoads()
    {
        string[] printed = Play.NewRun("wait 6", "look", "wait 10", "look", "wait 50", "look");
        int accueil = Array.IndexOf(printed, "scene Accueil");
        Assert.True(accueil > 0);
        // Collects the lines after the Accueil load up to the first track-two line; only the
        // track-one start may be among their Tidy lines.
        string[] first = printed.Skip(accueil + 1).TakeWhile(l => !l.Contains("Tidy up 2")).ToArray();
        Assert.Equal(new[] { "MusicGlobal/Tidy up 1 Global (0, 0) plays Tidy up 1" }, first.Where(l => l.Contains("Tidy")));
        // Track two must start exactly twice over the 66 waited seconds, and track three never.
        Assert.Equal(2, printed.Count(l => l == "MusicGlobal/Tidy up 2 Global (0, 0) plays Tidy up 2"));
        Assert.DoesNotContain(printed, l => l.Contains("Tidy up 3"));
    }

    [Fact]
    public void J22_ThresholdsSavedAtStart()
    {
        Play.Run("wait 0");
        // A zero wait runs only the start-up, after which three of the saved medal thresholds are
        // read back.
        Assert.Equal(500, PlayerPrefs.GetInt("ValueMedailleBronzeFun"));
        Assert.Equal(1000, PlayerPrefs.GetInt("ValueMedailleArgentWarrior"));
        Assert.Equal(2000, PlayerPrefs.GetInt("ValueMedailleOrClassic"));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, 1600, 4)]
    [InlineData(RuntimePlatform.Android, 800, 2)]
    [InlineData(RuntimePlatform.Android, 799, 1)]
    [InlineData(RuntimePlatform.IPhonePlayer, 300, 4)]
    [InlineData(RuntimePlatform.IPhonePlayer, 299, 1)]
    [InlineData(RuntimePlatform.WindowsPlayer, 1400, 3)]
    [InlineData(RuntimePlatform.WindowsPlayer, 1399, 1)]
    public void J22_QualityLevelFollowsEachPlatformsMemorySteps(RuntimePlatform platform, int memory, int level)
    {
        // Runs once before the swap, so the faked platform and memory are only seen by the
        // ResetScore added below.
        Play.Run();
        RuntimePlatform was = Application.platform;
        int wasMemory = SystemInfo.systemMemorySize;
        Application.platform = platform;
        SystemInfo.systemMemorySize = memory;
        new GameObject("ResetScore").AddComponent<ResetScore>();
        Play.Run("wait 0.05");
        // Restored before the assert, so a failing case can't leave the fake values for other
        // tests; e.g. Android gives 4 at 1600, 2 at 800, and 1 at 799.
        Application.platform = was;
        SystemInfo.systemMemorySize = wasMemory;
        Assert.Equal(level, QualitySettings.GetQualityLevel());
    }
}
