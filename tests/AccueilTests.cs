// The home screen: J02 music toggle, J03 sound setting, J05 button sounds, J14 help, J15 info,
// J16 exit, J17 shop, J18 buying, J19 invites, J20 links, J21 options button.
using System.Linq;
using UnityEngine;
using Xunit;

public class AccueilTests
{
    /// <summary>
    /// Each test starts from the home scene; the sound argument goes to Play.Menu with the scene
    /// and mode names, and J03 and J05 pass 1 and 0 to start under other sound settings.
    /// </summary>
    static void Home(int sound = 2) { Play.Menu("Accueil", "Classic", sound); }

    /// <summary>
    /// The carousel's current sprite name is also the saved-value key that marks the animal as
    /// owned, so J18 and J19 reset and read it through PlayerPrefs.
    /// </summary>
    static string ShownAnimal() { return ScrollAnimauxShop.instance.GetComponent<SpriteRenderer>().sprite.name; }

    /// <summary>
    /// Matches any logged line ending in "plays " plus the clip name, whichever object played it.
    /// </summary>
    static bool Heard(string clip) { return Engine.Look().Any(l => l.EndsWith("plays " + clip)); }

    [Fact]
    public void J02_MusicButtonStopsAllTracksThenRestartsFromTrackOne()
    {
        Home();
        // One tap must silence every track whose name contains "Tidy up"; the second tap must
        // restart the first one.
        Play.Run("tap BoutonMusique", "wait 0.1");
        Assert.DoesNotContain(Engine.Look(), l => l.Contains("Tidy up"));
        Play.Run("tap BoutonMusique", "wait 0.1");
        Assert.True(Heard("Tidy up 1"));
    }

    [Fact]
    public void J03_SoundButtonCyclesTwoOneZeroAndNewScenesApplyIt()
    {
        Home();
        // The setting is saved under BoutonSons and steps 2, 1, 0, then back to 2; at 1 the
        // ambience keeps playing but no music does.
        Play.Run("tap BoutonSonAccueil");
        Assert.Equal(1, PlayerPrefs.GetInt("BoutonSons"));
        Assert.Contains("sprite Son1", Play.Shown("BoutonSonAccueil"));
        Assert.Contains(" plays ", Play.Shown("MusicGlobal/Ambiance"));
        Assert.DoesNotContain(Engine.Look(), l => l.Contains("Tidy up"));

        Play.Run("tap BoutonSonAccueil");
        // At 0 the listener volume is 0 and no logged line may report anything playing.
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("sprite Son0", Play.Shown("BoutonSonAccueil"));
        Assert.DoesNotContain(Engine.Look(), l => l.Contains(" plays "));

        Play.Run("tap BoutonSonAccueil", "wait 0.1");
        // Back at 2 the volume returns to 1, the music restarts from track one and the ambience
        // object is no longer shown.
        Assert.Equal(2, PlayerPrefs.GetInt("BoutonSons"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Heard("Tidy up 1"));
        Assert.Null(Play.Shown("MusicGlobal/Ambiance"));

        // A fresh home scene started with setting 1 must show the Son1 sprite and play no music.
        Home(1);
        Assert.Contains("sprite Son1", Play.Shown("BoutonSonAccueil"));
        Assert.DoesNotContain(Engine.Look(), l => l.Contains("Tidy up"));
    }

    [Fact]
    public void J05_ButtonSoundPlaysUnlessSoundIsOff()
    {
        Home();
        Play.Run("tap Facebook");
        Assert.EndsWith("plays Clic", Play.Shown("Facebook"));
        // With sound at 0 the same tap must leave the button's own AudioSource silent.
        Home(0);
        Play.Run("tap Facebook");
        Assert.False(GameObject.Find("Facebook").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void J14_HelpOpensInFrenchSwitchesLanguageAndCloses()
    {
        Home();
        Play.Run("tap Aide");
        Assert.NotNull(Play.Shown("PageAideFR"));
        Assert.Null(Play.Shown("PageAideEN"));
        Assert.False(Play.Clickable("Play"));
        Play.Run("tap AideEN");
        Assert.NotNull(Play.Shown("PageAideEN"));
        Assert.Null(Play.Shown("PageAideFR"));
        Play.Run("tap AideFR", "tap AideRetour");
        Assert.Null(GameObject.Find("PageAideFR"));
        Assert.Null(GameObject.Find("PageAideEN"));
        Assert.True(Play.Clickable("Play"));
    }

    [Fact]
    public void J15_InfoShowsScrollingCreditsHidesCoinsAndBackResetsThem()
    {
        Home();
        // After one second the credits have risen above their rest height of -2; nine seconds
        // later they must have wrapped back below 0.
        Play.Run("tap Info", "wait 1");
        foreach (string shown in new[] { "PageInfo", "TexteCredits", "TexteCredits2", "Version", "BoutonRetourShop" })
            Assert.NotNull(Play.Shown(shown));
        Assert.Null(Play.Shown("Cagnotte"));
        Assert.Null(Play.Shown("Piece"));
        Assert.False(Play.Clickable("Shop"));
        Assert.True(GameObject.Find("TexteCredits").transform.localPosition.y > -2);
        Play.Run("wait 9");
        Assert.True(GameObject.Find("TexteCredits").transform.localPosition.y < 0, "wrapped back below");

        Play.Run("tap BoutonRetourShop");
        Assert.Null(Play.Shown("PageInfo"));
        Assert.Null(Play.Shown("TexteCredits"));
        Assert.NotNull(Play.Shown("Cagnotte"));
        Assert.NotNull(Play.Shown("Piece"));
        Assert.True(Play.Clickable("Shop"));
        // Going back puts the credits at exactly -2 again, so the next opening scrolls from the
        // start.
        Assert.Equal(-2, GameObject.Find("TexteCredits").transform.localPosition.y);

        // With FinWarrior at 1 the home scene opens straight on the info page and sets the flag
        // back to 0.
        PlayerPrefs.SetInt("FinWarrior", 1);
        Home();
        Assert.NotNull(Play.Shown("PageInfo"));
        Assert.Equal(0, PlayerPrefs.GetInt("FinWarrior"));
    }

    [Fact]
    public void J16_ExitWindowQuitsOrCloses()
    {
        Home();
        Play.Run("tap BoutonSortie");
        Assert.NotNull(Play.Shown("FenetreSortie"));
        Assert.Null(Play.Shown("Cagnotte"));
        Assert.False(Play.Clickable("Play"));
        Play.Run("tap FenetreSortieRetour");
        Assert.Null(Play.Shown("FenetreSortie"));
        Assert.True(Play.Clickable("Play"));
        Play.Run("tap BoutonSortie", "tap FenetreSortie");
        Assert.True(Engine.Quitted);
        Assert.Equal("quit", Play.Printed.Last());
        // Quitted is static on Engine, so it is reset here to keep it from carrying into later
        // tests.
        Engine.Quitted = false;
    }

    [Fact]
    public void J17_ShopCarouselTurnsWithFadeAndParticlesAndWraps()
    {
        Home();
        Play.Run("tap Shop");
        Assert.NotNull(Play.Shown("PageShop"));
        Assert.NotNull(Play.Shown("BoutonRetourShop"));
        Assert.False(Play.Clickable("Play"));
        var carousel = GameObject.Find("PageShopAnimaux").GetComponent<SpriteRenderer>();
        // Sprites are named AnimauxShop1 to AnimauxShop8, and the number after the prefix is the
        // carousel position.
        int first = int.Parse(carousel.sprite.name.Substring("AnimauxShop".Length));
        Play.Run("tap next");
        // A turn fires 50 particles and starts a fade, so alpha is below 1 right after the tap.
        Assert.Contains("particles 50", Play.Shown("PageShop/particlesSwitch"));
        Assert.True(carousel.color.a < 1);
        Play.Run("wait 1");
        // Next moves position n to n % 8 + 1, so 3 gives 4 and 8 wraps to 1.
        Assert.Equal("AnimauxShop" + (first % 8 + 1), carousel.sprite.name);
        // Eight prev steps go once round the eight sprites and land back on the same one.
        for (int i = 0; i < 8; i++) Play.Run("tap prev", "wait 1");
        Assert.Equal("AnimauxShop" + (first % 8 + 1), carousel.sprite.name);
        Play.Run("tap BoutonRetourShop");
        Assert.Null(GameObject.Find("PageShop"));
        Assert.True(Play.Clickable("Play"));
    }

    [Fact]
    public void J18_BuyingTakesHundredCoinsOnlyWhenThereAreEnough()
    {
        Home();
        string animal = ShownAnimal();
        PlayerPrefs.SetInt(animal, 0);
        // 99 is one short of the 100-coin price, so the tap must buy nothing and leave Dispo
        // shown.
        PlayerPrefs.SetInt("Piece", 99);
        Play.Run("tap Shop", "tap PageShopAnimaux");
        Assert.Equal(0, PlayerPrefs.GetInt(animal));
        Assert.NotNull(Play.Shown("PageShop/Dispo"));

        PlayerPrefs.SetInt("Piece", 150);
        Play.Run("wait 1");
        Assert.Contains("text \"150\"", Play.Shown("Cagnotte"));
        Play.Run("tap PageShopAnimaux");
        Assert.Equal(1, PlayerPrefs.GetInt(animal));
        // 150 less the price of 100 leaves 50.
        Assert.Equal(50, PlayerPrefs.GetInt("Piece"));
        Assert.Null(Play.Shown("PageShop/Dispo"));
    }

    [Fact]
    public void J19_InvitesCountTowardTenAndUnlockTheAnimal()
    {
        Home();
        string animal = ShownAnimal();
        PlayerPrefs.SetInt(animal + "FB", 0);
        PlayerPrefs.SetInt(animal, 0);
        Play.Run("tap Shop", "wait 0.1");
        Assert.Contains("text \"Invite 10\\n Friends\"", Play.Shown("PageShop/FacebookInvite/FacebookInviteTexte"));
        // Three friends on one invite count 3 toward ten, so the label drops from 10 to 7.
        Play.Run("friends a b c", "tap FacebookInvite", "wait 0.2");
        Assert.Equal(3, PlayerPrefs.GetInt(animal + "FB"));
        Assert.Contains("text \"Invite 7\\n Friends\"", Play.Shown("PageShop/FacebookInvite/FacebookInviteTexte"));
        // Seven more make ten, which unlocks the animal, hides Dispo and changes the label.
        Play.Run("friends d e f g h i j", "tap FacebookInvite", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt(animal));
        Assert.Null(Play.Shown("PageShop/Dispo"));
        Assert.Contains("text \"This is \\nUnlock\"", Play.Shown("PageShop/FacebookInvite/FacebookInviteTexte"));
    }

    [Fact]
    public void J20_SocialButtonsOpenTheirPages()
    {
        Home();
        Play.Run("tap Facebook", "tap Twitter");
        Assert.StartsWith("open https://www.facebook.com/", Play.Printed[^2]);
        Assert.StartsWith("open https://twitter.com/", Play.Printed[^1]);
    }

    [Fact]
    public void J21_OptionsButtonGoesOutMovesAndComesBack()
    {
        Home();
        Play.Run("tap BoutonOption", "wait 0.1");
        // Each phase of the button shows as its own clone, Sortie going out, Move once out and
        // Rentre coming back, and the button's sprite stays hidden meanwhile.
        Assert.NotNull(Play.Shown("BoutonOptionSortie(Clone)"));
        Assert.Null(Play.Shown("BoutonOption/BoutonOptionSprite"));
        Play.Run("wait 0.5");
        Assert.NotNull(Play.Shown("BoutonOptionMove(Clone)"));
        Assert.Null(GameObject.Find("BoutonOptionSortie(Clone)"));
        Play.Run("tap BoutonOption", "wait 0.1");
        Assert.NotNull(Play.Shown("BoutonOptionRentre(Clone)"));
        Assert.Null(GameObject.Find("BoutonOptionMove(Clone)"));
        Play.Run("wait 0.5");
        Assert.Null(GameObject.Find("BoutonOptionRentre(Clone)"));
        Assert.NotNull(Play.Shown("BoutonOption/BoutonOptionSprite"));
    }
}
