/*
 * Clicks each main-menu button by sending the button its message and checks the scene that loads
 * and the save values it leaves behind. It also checks the view extents that the menu camera
 * script publishes. Scene loads only take effect when a frame ends, so every click is followed by
 * one frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Builds a bare button of type T, sends it the click message, then runs a frame so any
    /// requested scene load takes place.
    /// </summary>
    static void Click<T>(string method) where T : Component, new()
    {
        var button = Obj(typeof(T).Name);
        button.AddComponent<T>();
        button.SendMessage(method);
        Frames(1);
    }

    [Fact]
    public void NewGameResetsTheSaveAndLoadsLevelOneWhereCheckpointOneIsSeeded()
    {
        PlayerPrefs.SetInt("Checkpoint", 3);
        PlayerPrefs.SetString("Level", "LevelTwo");
        Click<NewGameButton>("NewGame");
        Assert.Equal("LevelOne", SceneManager.GetActiveScene().name);
        Assert.Equal("LevelOne", PlayerPrefs.GetString("Level"));
        // A new game saves LevelOne with Checkpoint -1. Once checkpoint 1 exists, a frame replaces
        // the -1 with 1.
        Assert.Equal(-1, PlayerPrefs.GetInt("Checkpoint"));
        CheckpointAt(1);
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint"));
    }

    [Fact]
    public void ContinueLoadsTheSavedLevelOrLevelOne()
    {
        // With no saved level, Continue falls back to LevelOne; once LevelTwo is saved, it loads
        // that.
        Click<ContinueButton>("ContinueGame");
        Assert.Equal("LevelOne", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetString("Level", "LevelTwo");
        Click<ContinueButton>("ContinueGame");
        Assert.Equal("LevelTwo", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StartControlsAndQuitButtons()
    {
        Click<ControlsButtonScript>("DoStuff");
        Assert.Contains("Button click", printed.ToString());
        Click<StartButtonMainMenuController>("DoStuff");
        // Start loads a scene named LevelScene, and Controls only prints a message.
        Assert.Equal("LevelScene", SceneManager.GetActiveScene().name);
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Click<QuitGameButtonScript>("QuitGame");
        // Application.quitting is a static event, so the handler is removed to keep it from
        // outliving this test.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void MenuCameraGivesTheViewExtents()
    {
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        var view = camera.AddComponent<Camera>();
        (view.orthographicSize, view.aspect) = (5, 1.6f);
        camera.AddComponent<MainCameraMenuScript>();
        Frames(1);
        // With size 5 and aspect 1.6, the view extends 5 up and down and 5 × 1.6 = 8 left and
        // right.
        Assert.Equal((5f, -5f, 8f, -8f), (MainCameraMenuScript.top, MainCameraMenuScript.bottom, MainCameraMenuScript.right, MainCameraMenuScript.left));
    }
}
