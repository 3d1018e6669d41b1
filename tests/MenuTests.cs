/*
 * Drives the main menu and level select frame by frame. Menu and Levels create the objects the
 * scripts tween (buttons scaled to zero, MainBox at y 15) and play long enough for the intro
 * tweens to finish. The tests then send the messages the scene buttons would send and check the
 * loaded scene name, PlayerPrefs, tween positions and scales, and the "rate page" and
 * "interstitial" lines printed to the console.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    GameObject Menu()
    {
        foreach (string name in new[] { "Play", "RateUs", "logo" })
            Make(name).transform.localScale = Vector3.zero;
        Make("MainBox").transform.localPosition = new Vector3(0, 15, 0);
        GameObject menu = Make("MainMenu");
        menu.AddComponent<MainMenuEffects>();
        // 3.5 s lets the intro tweens finish before the tests read positions.
        Engine.Play(3.5f);
        return menu;
    }

    GameObject Levels()
    {
        // lock1 to lock8 start active; level1 to level8 start at zero scale with a BoxCollider and
        // a tk2dButton.
        for (int i = 1; i <= 8; i++)
        {
            Make("lock" + i);
            GameObject level = Make("level" + i);
            level.transform.localScale = Vector3.zero;
            level.AddComponent<BoxCollider>();
            level.AddComponent<tk2dButton>();
        }
        GameObject loading = Make("Loading");
        loading.SetActive(false);
        GameObject levels = Make("Levels");
        levels.AddComponent<LevelsEffects>().loadingMenu = loading;
        Engine.Play(3);
        return levels;
    }

    [Fact]
    public void MainMenu_TweensIn_RateUsOpensTheStore_PlayLoadsLevels()
    {
        GameObject menu = Menu();
        // The menu is expected to turn vSync off and target 45 frames per second.
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(45, Application.targetFrameRate);
        Near(5.67f, At("Play").x);
        Near(-5.67f, At("RateUs").x);
        Near(1f, GameObject.Find("logo").transform.localScale.x);
        Assert.Contains("rate page", Printed(() => menu.SendMessage("rateUs")));
        menu.SendMessage("playGame");
        Engine.Frame(0.02f);
        Assert.Equal("2Levels", Application.loadedLevelName);
    }

    [Fact]
    public void Escape_ExitDialogBlocksPlayAndRateUs_NoPutsItAway_YesQuits()
    {
        GameObject menu = Menu();
        // Escape is held for a single frame so the exit dialog opens once.
        Input.heldKeys.Add(KeyCode.Escape);
        Engine.Frame(0.02f);
        Input.heldKeys.Clear();
        Engine.Play(2);
        Near(0f, At("MainBox").y);
        Near(0f, GameObject.Find("Play").transform.localScale.x);
        Assert.DoesNotContain("rate page", Printed(() => menu.SendMessage("rateUs")));
        menu.SendMessage("playGame");
        Engine.Frame(0.02f);
        // A null loadedLevelName means no scene was loaded, so Play is blocked while the dialog is
        // open.
        Assert.Null(Application.loadedLevelName);

        // After "nofunc" MainBox is back at y 15 and the Play button resumes a pulse between
        // scales 0.9 and 1.2.
        menu.SendMessage("nofunc");
        Engine.Play(1.6f);
        Near(15f, At("MainBox").y);
        float scale = GameObject.Find("Play").transform.localScale.x;
        Engine.Play(0.2f);
        Assert.NotEqual(scale, GameObject.Find("Play").transform.localScale.x);
        Assert.InRange(GameObject.Find("Play").transform.localScale.x, 0.9f, 1.2f);
        menu.SendMessage("yesfunc");
        // Frame returns false once "yesfunc" has quit.
        Assert.False(Engine.Frame(0.02f));
    }

    [Fact]
    public void LevelSelect_FirstRunStoresLevel1_ChoosingShowsLoadingAndAd_ThenLoadsGameplay()
    {
        GameObject levels = Levels();
        // With no "Level" stored the screen stores 1: lock1 hides, lock2 stays.
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.False(Shown("lock1"));
        Assert.True(Shown("lock2"));
        Near(1f, GameObject.Find("level8").transform.localScale.x);
        Assert.Equal(2.060697f, GameObject.Find("level8").GetComponent<BoxCollider>().size.x);
        Assert.Equal(2.060697f, GameObject.Find("level1").GetComponent<BoxCollider>().size.x);
        Assert.Contains("interstitial", Printed(() => levels.SendMessage("level", 1)));
        Assert.Equal(1, PlayerPrefs.GetInt("levelCondiotions"));
        Assert.True(Shown("Loading"));
        Assert.Equal(0f, GameObject.Find("level1").transform.localScale.x);
        Assert.False(GameObject.Find("level1").GetComponent<tk2dButton>().enabled);
        // The gameplay scene loads between 0.9 s and 1.1 s after the choice.
        Engine.Play(0.9f);
        Assert.Null(Application.loadedLevelName);
        Engine.Play(0.2f);
        Assert.Equal("3gamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelect_LockedLevelAndSecondChoiceDoNothing_EscapeLoadsScene0()
    {
        // With "Level" 3, lock3 hides and lock4 stays; choosing level 4 is ignored, and after
        // choosing 3 the choice of 2 is ignored too, so levelCondiotions stays 3.
        PlayerPrefs.SetInt("Level", 3);
        GameObject levels = Levels();
        Assert.False(Shown("lock3"));
        Assert.True(Shown("lock4"));
        levels.SendMessage("level", 4);
        Assert.False(Shown("Loading"));
        levels.SendMessage("level", 3);
        levels.SendMessage("level", 2);
        Assert.Equal(3, PlayerPrefs.GetInt("levelCondiotions"));
        Input.heldKeys.Add(KeyCode.Escape);
        // Escape loads scene index 0, which the Reset list names "1MainMenu".
        Engine.Frame(0.02f);
        Assert.Equal("1MainMenu", Application.loadedLevelName);
    }
}
