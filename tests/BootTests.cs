/*
 * Boot tests drive BootScene.Load frame by frame. The "Client" key must give a bar that only rises
 * and ends at 1, a hidden screen, one RoomServerClient copy, the platform told the game is ready,
 * and no extra interface after a second load; an empty key must log an AssetReference error and
 * load nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using General.Interface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using YG;

public class BootTests : HostTest
{
    /// <summary>
    /// xUnit makes a new instance per test, so this starts empty each time.
    /// </summary>
    private readonly List<string> _loadedScenes = new();

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode) => _loadedScenes.Add(scene.name);

    [Fact]
    public void BootLoadsTheClientSceneWithProgressThenShowsTheInterfaceOnceAndTellsThePlatform()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
        BootScene boot = BootScene.Load("Client");
        List<float> progress = new();
        for (int frame = 0; frame < 20; frame++)
        {
            MonoBehaviour.Frame(0.02f);
            progress.Add(boot.ProgressBar.fillAmount);
        }

        Assert.Equal(progress.OrderBy(p => p), progress);
        Assert.Equal(1f, progress.Last());
        Assert.False(boot.Screen.activeSelf);
        // Every object has a Transform and only active ones are found, so this counts instantiated
        // copies, not the inactive prefab.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "RoomServerClient");
        Assert.True(YG2.IsGameReady);

        boot.Loading.LoadClientScene();
        Frames(10, 0.02f);
        SceneManager.sceneLoaded -= OnSceneLoaded;
        Assert.Equal(new[] { "Client", "Client" }, _loadedScenes);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<InterfaceManager>());
    }

    [Fact]
    public void UnsetClientSceneLogsItsErrorAndLoadsNoScene()
    {
        // The stub's Debug.LogError writes here; it is restored before the asserts so a failure
        // can't leave it redirected.
        TextWriter standardError = Console.Error;
        StringWriter errors = new StringWriter();
        Console.SetError(errors);
        SceneManager.sceneLoaded += OnSceneLoaded;

        BootScene.Load("");
        Frames(10, 0.02f);
        SceneManager.sceneLoaded -= OnSceneLoaded;
        Console.SetError(standardError);

        Assert.Contains("AssetReference", errors.ToString());
        Assert.Empty(_loadedScenes);
    }
}
