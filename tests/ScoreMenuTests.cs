// After the round: J52 score menu, J53 next level, J54 skip and replay, J55 shop from the menu,
// J56 share, J57 Warrior unlock and the game's end.
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreMenuTests
{
    /// <summary>Plays a round worth 10 points plus 800 combo points a space key, ended by a wrong pen (or by the world's own hazards).</summary>
    static void Round(string world, string mode, int spaces)
    {
        // Clearing the saved score and medal first makes this round's result the new best, so the
        // saved values tested afterwards come from it.
        PlayerPrefs.SetInt("Score" + world + mode, 0);
        PlayerPrefs.SetInt("Medaille" + world + mode, 0);
        Play.World(world, mode);
        // Space presses come before the first drag; with 2 presses the round is worth 10 + 2 × 800
        // = 1610.
        for (int i = 0; i < spaces; i++) Play.Run("key space");
        Play.Run("drag " + Play.NextLoose("Gauche").name + " DropEnclosGauche");
        // Drags each clear, non-seeking loose Gauche animal into the wrong pen until the
        // SpawnManager switches off, giving up after 20 × 60 frames; when none is clear it runs a
        // frame instead.
        for (int i = 0; i < 20 * 60 && GameObject.Find("SpawnManager").GetComponent<SpawnManager>().enabled; i++)
        {
            GameObject wrong = Play.Loose("Gauche").FirstOrDefault(a => a.GetComponent<Seek>() == null && !Play.Loose().Any(o => o != a && Vector3.Distance(o.transform.position, a.transform.position) < 1));
            if (wrong) Play.Run("drag " + wrong.name + " DropEnclosDroit");
            else Engine.Frame();
        }
        // Gives the score menu time to show before the tests look at it.
        Play.Run("wait 2.2");
    }

    /// <summary>
    /// Reads the total that the score menu is counting up.
    /// </summary>
    static string Total() { return GameObject.Find("MenuScore(Clone)/ScoreTotal").guiText.text; }

    [Fact]
    public void J52_MenuCountsUpGivesMedalsThenComboSavesBestMedalAndCoins()
    {
        // The saved score, medal 2 and one Piece are written as soon as the menu shows, while the
        // count runs on: 10 base points by 3.1 seconds, then the combo up to 1610, with the medals
        // shown only at the end and ScoreCombo cleared.
        PlayerPrefs.SetInt("Piece", 0);
        Round("World1Vache", "Classic", 2);
        Assert.NotNull(Play.Shown("MenuScore(Clone)"));
        Assert.Equal(1610, PlayerPrefs.GetInt("ScoreWorld1VacheClassic"));
        Assert.Equal(2, PlayerPrefs.GetInt("MedailleWorld1VacheClassic"));
        Assert.Equal(1, PlayerPrefs.GetInt("Piece"));
        Assert.False(Play.Clickable("BoutonFindePartie_2"));
        Play.Run("wait 3.1");
        Assert.Equal("10", Total());
        Assert.Null(Play.Shown("MenuScore(Clone)/MedailleBronze"));
        Play.Run("wait 2");
        Assert.NotNull(Play.Shown("MenuScore(Clone)/Combo"));
        Assert.InRange(int.Parse(Total()), 11, 1609);
        Play.Run("wait 12");
        Assert.Equal("1610", Total());
        Assert.NotNull(Play.Shown("MenuScore(Clone)/MedailleBronze"));
        Assert.NotNull(Play.Shown("MenuScore(Clone)/MedailleArgent"));
        Assert.Null(Play.Shown("MenuScore(Clone)/MedailleOr"));
        Assert.NotNull(Play.Shown("MenuScore(Clone)/HiScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("MedailleWorld1VacheClassic"));
        Assert.Equal(1, PlayerPrefs.GetInt("Piece"));
        Assert.Equal(0, PlayerPrefs.GetInt("ScoreCombo"));
        // Button 2 is off while the count runs and on once it has ended.
        Assert.True(Play.Clickable("BoutonFindePartie_0"));
        Assert.True(Play.Clickable("BoutonFindePartie_2"));
    }

    [Fact]
    public void J52_NextStaysOffBelowTheThresholdAndNoBestScoreUnderTheSaved()
    {
        // One space gives 810; the saved best is then raised to 900, so the menu shows no HiScore,
        // and 810 leaves button 2 off in Fun while button 1 stays on.
        Round("World1Vache", "Fun", 1);
        PlayerPrefs.SetInt("ScoreWorld1VacheFun", 900);
        Play.Run("wait 12");
        Assert.Equal("810", Total());
        Assert.Null(Play.Shown("MenuScore(Clone)/HiScore"));
        Assert.True(Play.Clickable("BoutonFindePartie_1"));
        Assert.False(Play.Clickable("BoutonFindePartie_2"));
    }

    [Fact]
    public void J53_NextLoadsTheNextWorldAfterItsPageAndBackGoesToLevelChoice()
    {
        // Button 2 from World1Vache shows World2Plage's loading page; from World8Ciel in Classic
        // it goes to mode choice, and Warrior's World8Ciel menu has no button 2 at all.
        Round("World1Vache", "Classic", 1);
        Play.Run("wait 12", "tap BoutonFindePartie_2");
        Assert.Contains("sprite World2PlageClassic", Play.Shown("Chargement"));
        Play.Run("tap Go");
        Assert.Equal("scene World2Plage", Play.Printed.Last());

        Round("World8Ciel", "Classic", 1);
        Play.Run("wait 12", "tap BoutonFindePartie_2");
        Assert.Equal("scene SceneChoixDifficulty", Play.Printed.Last());

        Round("World8Ciel", "Warrior", 2);
        Play.Run("wait 1");
        Assert.Null(GameObject.Find("BoutonFindePartie_2"));

        // Button 0 returns to level choice, where the Tidy up 1 track plays.
        Round("World3Poisson", "Classic", 0);
        Play.Run("wait 6", "tap BoutonFindePartie_0", "wait 0.1");
        Assert.Contains("scene SceneChoixLevel", Play.Printed);
        Assert.Equal("SceneChoixLevel", Application.loadedLevelName);
        Assert.Contains(Engine.Look(), l => l.EndsWith("plays Tidy up 1"));
    }

    [Fact]
    public void J54_SkipShowsTheTotalAtOnceAndReplayReloads()
    {
        // Skip at 0.5 seconds shows 10 + 3 × 800 = 2410 at once with MedailleOr and switches
        // itself off.
        Round("World1Vache", "Classic", 3);
        Play.Run("wait 0.5", "tap BoutonFindePartie_03");
        Assert.Equal("2410", Total());
        Assert.NotNull(Play.Shown("MenuScore(Clone)/MedailleOr"));
        Assert.False(Play.Clickable("BoutonFindePartie_03"));

        Round("World1Vache", "Classic", 1);
        // Button 1 at 2.1 seconds shows the full 810 at once, and the world reloads about 2.6
        // seconds later.
        Play.Run("wait 2.1", "tap BoutonFindePartie_1");
        Assert.Equal("810", Total());
        Play.Run("wait 2.6");
        Assert.Equal("scene World1Vache", Play.Printed.Last());
    }

    [Fact]
    public void J55_ShopOverTheMenuTurnsItsButtonsOffAndBackRestoresThem()
    {
        Round("World1Vache", "Classic", 1);
        // While the shop covers the menu, its buttons stop taking taps and the total and medals
        // are hidden; the back button restores all of them.
        Play.Run("wait 12", "tap ShopScore");
        Assert.NotNull(Play.Shown("MenuScore(Clone)/PageShop"));
        Assert.False(Play.Clickable("BoutonFindePartie_0"));
        Assert.False(Play.Clickable("BoutonFindePartie_2"));
        Assert.Null(Play.Shown("MenuScore(Clone)/MedailleBronze"));
        Assert.Null(Play.Shown("MenuScore(Clone)/ScoreTotal"));
        Play.Run("tap BoutonRetourShop");
        Assert.Null(GameObject.Find("PageShop"));
        Assert.True(Play.Clickable("BoutonFindePartie_0"));
        Assert.True(Play.Clickable("BoutonFindePartie_2"));
        Assert.NotNull(Play.Shown("MenuScore(Clone)/MedailleBronze"));
        Assert.NotNull(Play.Shown("MenuScore(Clone)/ScoreTotal"));
    }

    [Fact]
    public void J56_SharePostsTheSavedBestScore()
    {
        Round("World2Plage", "Fun", 1);
        // The feed line carries the saved best read back from the preferences, not a fixed number;
        // one space makes it at least 800.
        Play.Run("wait 1", "tap FacebookShare", "wait 0.5");
        int best = PlayerPrefs.GetInt("ScoreWorld2PlageFun");
        Assert.True(best >= 800);
        Assert.Contains("feed: Au niveau 2 en Mode : Fun,J'ai fait " + best + " Points !", Play.Printed);
    }

    [Fact]
    public void J57_FunSkyPastSilverUnlocksWarriorWithABadge()
    {
        // Fun on World8Ciel worth 1610 unlocks Warrior; its badge hides ScoreTotal and
        // ChiffreCagnotte until tapped.
        PlayerPrefs.SetInt("UnlockedWarrior", 0);
        Round("World8Ciel", "Fun", 2);
        Play.Run("wait 14");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedWarrior"));
        Assert.NotNull(Play.Shown("MenuScore(Clone)/WARRIOR"));
        Assert.Null(Play.Shown("MenuScore(Clone)/ScoreTotal"));
        Assert.Null(Play.Shown("MenuScore(Clone)/ChiffreCagnotte"));
        Play.Run("tap WARRIOR");
        Assert.Null(Play.Shown("MenuScore(Clone)/WARRIOR"));
        Assert.NotNull(Play.Shown("MenuScore(Clone)/ScoreTotal"));
    }

    [Fact]
    public void J57_FinishingAllThreeModesTheFirstTimeShowsTheEndAndItsButtonGoesHome()
    {
        // All three End flags set with EndGame still 0: finishing this Warrior round shows EndGame
        // in place of the score menu and sets EndGame to 1.
        PlayerPrefs.SetInt("EndClassic", 1);
        PlayerPrefs.SetInt("EndFun", 1);
        PlayerPrefs.SetInt("EndWarrior", 1);
        PlayerPrefs.SetInt("EndGame", 0);
        Round("World5Ferme", "Warrior", 0);
        Play.Run("wait 0.1");
        Assert.Null(GameObject.Find("MenuScore(Clone)"));
        Assert.NotNull(Play.Shown("EndGame(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("EndGame"));
        // The end button loads Accueil with its PageInfo page showing.
        Play.Run("tap BoutonEndGame", "wait 0.1");
        Assert.Equal("Accueil", Application.loadedLevelName);
        Assert.NotNull(Play.Shown("PageInfo"));
    }
}
