// Mode and level choice: J04 ambience, J06 modes, J07 level choice, J08 locks and medals, J09 keys
// and screen fit, J10 mode decorations, J11 bubble, J12 level page, J13 viewport camera, and the
// shop of J17 on these two screens.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The eight worlds in level order; Medals reads one value per entry, so every call must pass
    /// at least eight.
    /// </summary>
    static readonly string[] Worlds = { "World1Vache", "World2Plage", "World3Poisson", "World4Glace", "World5Ferme", "World6Foret", "World7Jungle", "World8Ciel" };

    /// <summary>
    /// Forwards to Play.Menu, which sets the Mode and BoutonSons preferences, clears the music's
    /// in-game and pause flags and loads the scene with chance at seed 0.
    /// </summary>
    static void Menu(string scene, string mode = "Classic", int sound = 2) { Play.Menu(scene, mode, sound); }

    static void Medals(string mode, params int[] levels)
    {
        // Keys are Medaille + world + mode, so the value at index 7 is World8Ciel's medal.
        for (int i = 0; i < Worlds.Length; i++) PlayerPrefs.SetInt("Medaille" + Worlds[i] + mode, levels[i]);
    }

    /// <summary>
    /// An empty string instead of null when nothing shows, so the EndsWith checks fail on the text.
    /// </summary>
    static string Ambience() { return Play.Shown("MusicGlobal/Ambiance") ?? ""; }

    [Fact]
    public void J04_AmbienceFollowsTheScenesInSettingOne()
    {
        // Under sound setting 1 the ambience follows the menu scene: Classic level choice has its
        // own track, going back returns to Accueil's, and a world brings its own.
        Menu("Accueil", "Classic", 1);
        Play.Run("tap Play");
        Assert.EndsWith("plays Accueil", Ambience());
        Play.Run("tap Classic");
        Assert.EndsWith("plays SceneChoixLevelClassic", Ambience());
        Play.Run("tap BoutonRetour");
        Assert.Equal("scene SceneChoixDifficulty", Play.Printed.Last());
        Assert.EndsWith("plays Accueil", Ambience());
        // Escape before a world is chosen leaves the Accueil track playing.
        Play.Run("tap Classic", "key Escape");
        Assert.EndsWith("plays Accueil", Ambience());
        Play.Run("tap Classic", "click World1Vache");
        Assert.EndsWith("plays World1Vache", Ambience());
    }

    [Fact]
    public void J06_PlayLeadsToModesAndAModeIsSavedAndOpensLevelChoice()
    {
        Medals("Classic", 0, 0, 0, 0, 0, 0, 0, 0);
        Medals("Fun", 0, 0, 0, 0, 0, 0, 0, 0);
        Menu("Accueil");
        // The Play sprite hides at once, but its object is only destroyed between 0.1 and 0.3
        // seconds after the tap.
        Play.Run("tap Play", "wait 0.1");
        Assert.Equal("scene SceneChoixDifficulty", Play.Printed.Last());
        Assert.NotNull(GameObject.Find("Play"));
        Assert.False(GameObject.Find("Play").GetComponent<SpriteRenderer>().enabled);
        Play.Run("wait 0.2");
        Assert.Null(GameObject.Find("Play"));
        // With every medal at 0, Fun shows its lock and neither locked mode's collider takes taps.
        Assert.NotNull(Play.Shown("Fun/Lock"));
        Assert.False(Play.Clickable("Fun"));
        Assert.False(Play.Clickable("Warrior"));
        Play.Run("tap Classic");
        Assert.Equal("Classic", PlayerPrefs.GetString("Mode"));
        Assert.Equal("scene SceneChoixLevel", Play.Printed.Last());
    }

    [Fact]
    public void J06_MedalsOfAModeUnlockTheNextAndShowTheLowest()
    {
        PlayerPrefs.SetInt("UnlockedFun", 0);
        PlayerPrefs.SetInt("EndClassic", 0);
        // The lowest Classic medal, 2, shows MedailleArgent and opens Fun, setting UnlockedFun and
        // EndClassic to 1 as the screen loads; Fun's last medal is 0, so Fun shows no medal and
        // Warrior stays locked.
        Medals("Classic", 3, 3, 2, 3, 3, 3, 3, 3);
        Medals("Fun", 1, 1, 1, 1, 1, 1, 1, 0);
        Menu("SceneChoixDifficulty");
        Assert.Null(Play.Shown("Fun/Lock"));
        Assert.True(Play.Clickable("Fun"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedFun"));
        Assert.NotNull(Play.Shown("Warrior/Lock"));
        Assert.False(Play.Clickable("Warrior"));
        Assert.Contains("sprite MedailleArgent", Play.Shown("Classic/Medaille"));
        Assert.Equal(1, PlayerPrefs.GetInt("EndClassic"));
        Assert.Null(Play.Shown("Fun/Medaille"));
        Play.Run("tap Fun");
        Assert.Equal("Fun", PlayerPrefs.GetString("Mode"));
    }

    [Fact]
    public void J07_AWorldShowsItsLoadingPageAndATouchLoadsIt()
    {
        Menu("SceneChoixLevel", "Fun");
        // The loading page shows the world's picture for the current mode and waits for Go rather
        // than loading after half a second.
        Assert.Null(Play.Shown("Chargement"));
        Play.Run("click World1Vache");
        Assert.Contains("sprite World1VacheFun", Play.Shown("Chargement"));
        Assert.NotNull(Play.Shown("Go"));
        Play.Run("wait 0.5");
        Assert.Equal("SceneChoixLevel", Application.loadedLevelName);
        Play.Run("tap Go");
        Assert.Equal("scene World1Vache", Play.Printed.Last());

        // Mode choice shows no loading page.
        Menu("SceneChoixDifficulty");
        Assert.Null(Play.Shown("Chargement"));
    }

    [Fact]
    public void J08_WorldLocksOpenPastTheModesThresholdAndShowMedalsAndBestScores()
    {
        // In Classic, 600 on World1Vache opens World2Plage but 500 on World2Plage leaves
        // World3Poisson locked, and clicking a locked world opens no loading page; medals 1, 2 and
        // 3 show MedailleBronze, MedailleArgent and MedailleOr.
        PlayerPrefs.SetInt("ScoreWorld1VacheClassic", 600);
        PlayerPrefs.SetInt("ScoreWorld2PlageClassic", 500);
        PlayerPrefs.SetInt("MedailleWorld1VacheClassic", 2);
        PlayerPrefs.SetInt("MedailleWorld2PlageClassic", 3);
        Menu("SceneChoixLevel");
        Assert.Null(Play.Shown("Ngui/World2Plage/Etat/Lock"));
        Assert.True(Play.Clickable("World2Plage"));
        Assert.NotNull(Play.Shown("Ngui/World3Poisson/Etat/Lock"));
        Play.Run("click World3Poisson");
        Assert.Null(Play.Shown("Chargement"));
        Assert.Contains("sprite MedailleArgent", Play.Shown("Ngui/World1Vache/Etat/Medaille"));
        Assert.Contains("sprite MedailleOr", Play.Shown("Ngui/World2Plage/Etat/Medaille"));
        Assert.Contains("text \"600\"", Play.Shown("Ngui/World1Vache/Etat/Score"));

        // In Fun even 900 leaves World2Plage locked, and a saved 0 is still printed.
        PlayerPrefs.SetInt("ScoreWorld1VacheFun", 900);
        PlayerPrefs.SetInt("MedailleWorld1VacheFun", 1);
        PlayerPrefs.SetInt("ScoreWorld3PoissonFun", 0);
        Menu("SceneChoixLevel", "Fun");
        Assert.NotNull(Play.Shown("Ngui/World2Plage/Etat/Lock"));
        Assert.False(Play.Clickable("World2Plage"));
        Assert.Contains("sprite MedailleBronze", Play.Shown("Ngui/World1Vache/Etat/Medaille"));
        Assert.Contains("text \"0\"", Play.Shown("Ngui/World3Poisson/Etat/Score"));
    }

    [Fact]
    public void J09_EscapeGoesBackOrQuitsHomeQuitsAndTheCameraLetterboxes()
    {
        Menu("SceneChoixLevel");
        // The back key held for seven frames goes back once.
        for (int i = 0; i < 7; i++)
        {
            Engine.Key(KeyCode.Escape);
            Engine.Frame();
        }
        // One more frame lets the scene change print; holding Escape must not also quit.
        Engine.Frame();
        Assert.Equal("scene SceneChoixDifficulty", Play.Printed.Last());
        Assert.False(Engine.Quitted);
        // Escape steps back from mode choice to Accueil and quits there, as Home does; the quit
        // flag is cleared after each quit so later steps run.
        Play.Run("key Escape");
        Assert.Equal("scene Accueil", Play.Printed.Last());
        Play.Run("key Escape");
        Assert.Equal("quit", Play.Printed.Last());
        Engine.Quitted = false;
        Play.Run("key Home");
        Assert.Equal("quit", Play.Printed.Last());
        Engine.Quitted = false;

        // The scene loads at 1024 by 768 with time stopped; after a switch to 800 by 480 the main
        // camera must leave bands of 0.1 above and below, and timeScale must be back at 1.
        Screen.width = 1024;
        Screen.height = 768;
        Time.timeScale = 0;
        Menu("SceneChoixLevel");
        Screen.width = 800;
        Screen.height = 480;
        Rect rect = Camera.main.rect;
        Assert.Equal(new[] { 0, 0.1f, 1, 0.8f }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => System.Math.Abs(a - b) < 1e-4);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J10_DecorationsFollowTheMode()
    {
        // Warrior shows only its own title and decor, tints Fond with a 0.7 grey, drops BoutonWp8
        // and shows Piece.
        Menu("SceneChoixLevel", "Warrior");
        Assert.NotNull(Play.Shown("Titre/Warrior"));
        Assert.Null(GameObject.Find("Titre/Classic"));
        Assert.NotNull(Play.Shown("DecorWarrior"));
        Assert.Null(GameObject.Find("DecorFun"));
        Assert.Contains("color (0.7, 0.7, 0.7, 1)", Play.Shown("Fond"));
        Assert.Null(GameObject.Find("BoutonWp8"));
        Assert.NotNull(Play.Shown("Piece"));

        Menu("SceneChoixLevel", "Fun");
        Assert.NotNull(Play.Shown("Titre/Fun"));
        Assert.NotNull(Play.Shown("DecorFun"));
        Assert.Null(GameObject.Find("DecorWarrior"));
        // Fun leaves Fond untinted, while a Warrior world tints it with a colour of its own.
        Assert.DoesNotContain("color", Play.Shown("Fond"));

        Play.World("World5Ferme", "Warrior");
        Assert.Contains("color (0.55, 0.7, 0.78, 1)", Play.Shown("Fond"));
    }

    [Fact]
    public void J11_J17_BubbleOnALockedWorldFadesAndTheShopBackEndsIt()
    {
        // A World1Vache best of 0 keeps World2Plage locked, so its click raises a bubble that
        // still sits at (-2, 1.5) after 1.4 seconds and is gone by 2.9.
        PlayerPrefs.SetInt("ScoreWorld1VacheClassic", 0);
        Menu("SceneChoixLevel");
        Assert.Null(Play.Shown("BulleWorld2Plage"));
        Play.Run("click World2Plage");
        Assert.NotNull(Play.Shown("BulleWorld2Plage"));
        Play.Run("wait 1.4");
        Assert.Equal("BulleWorld2Plage (-2, 1.5) sprite Bulle", Play.Shown("BulleWorld2Plage"));
        Play.Run("wait 1.5");
        Assert.Null(Play.Shown("BulleWorld2Plage"));

        // The shop hides the Ngui panel; its back button restores the panel, ends the bubble and
        // shows Cagnotte.
        Play.Run("click World2Plage", "click Shop");
        Assert.NotNull(Play.Shown("PageShop"));
        Assert.Null(GameObject.Find("Ngui"));
        Play.Run("click BoutonRetourShop");
        Assert.Null(GameObject.Find("PageShop"));
        Assert.NotNull(GameObject.Find("Ngui"));
        Assert.Null(Play.Shown("BulleWorld2Plage"));
        Assert.NotNull(Play.Shown("Cagnotte"));
    }

    [Fact]
    public void J17_ShopOnTheModeScreenClosesWithLockedModesStillOff()
    {
        // After the shop closes, each mode collider must return to its own lock state, Fun off and
        // Warrior on, though the shop had switched off even Classic.
        Medals("Classic", 0, 0, 0, 0, 0, 0, 0, 0);
        PlayerPrefs.SetInt("UnlockedFun", 0);
        PlayerPrefs.SetInt("UnlockedWarrior", 1);
        Menu("SceneChoixDifficulty");
        Play.Run("tap Shop");
        Assert.NotNull(Play.Shown("PageShop"));
        Assert.False(Play.Clickable("Classic"));
        Play.Run("tap BoutonRetourShop");
        Assert.Null(GameObject.Find("PageShop"));
        Assert.True(Play.Clickable("Classic"));
        Assert.False(Play.Clickable("Fun"));
        Assert.True(Play.Clickable("Warrior"));
        Assert.NotNull(Play.Shown("Cagnotte"));
    }

    [Fact]
    public void J12_J13_EachClickAddsALevelPageAndTheViewportFollowsItsPoints()
    {
        Menu("SceneChoixLevel");
        // Each click on Niveau adds a further PageNiveau clone.
        Play.Run("click Niveau", "click Niveau");
        Assert.Equal(2, Engine.Look().Count(l => l.StartsWith("PageNiveau(Clone)")));

        // The view camera starts at these rect values with size 0.5, and within 0.1 seconds of its
        // topLeft point moving to (-4, 5) its size becomes 0.75.
        Camera view = GameObject.Find("CameraVue").camera;
        Rect rect = view.rect;
        Assert.Equal(new[] { 0.26f, 0.25f, 0.48f, 0.5f }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => System.Math.Abs(a - b) < 1e-4);
        Assert.Equal(0.5f, view.orthographicSize);
        GameObject.Find("CameraVue/topLeft").transform.position = new Vector3(-4, 5, 0);
        Play.Run("wait 0.1");
        Assert.Equal(0.75f, view.orthographicSize, 3);
    }
}
