using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    /// <summary>
    /// The start as a new process makes it: the player data is read anew on first use.
    /// </summary>
    private static Commands StartProcess()
    {
        typeof(PlayerDataManager).TypeInitializer.Invoke(null, null);
        return TestGame.Load("Loading");
    }

    [Fact]
    public void TheLoadingSceneLoadsTheMansionOnANewPlayerThenOnTheSavedOne()
    {
        string testFolder = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(testFolder, "start"));
        try
        {
            var game = StartProcess();
            game.Execute("wait 4");
            Assert.Equal("Mansion", SceneManager.GetActiveScene().name);
            Assert.Equal(StartupValues.coinsAtStart, PlayerDataManager.wallet.GetAmountOfCoins());
            // The loader sizes the main camera; the map keeps its own zoom.
            Assert.Contains("Main Camera: camera at (0.0, 0.0, 0.0) size 150", TestGame.Screen("Main Camera"));
            Assert.Contains("size 4.9", TestGame.Screen("Map Camera"));
            PlayerDataManager.wallet.AddCoins(7);
            game.Execute("quit");

            StartProcess().Execute("wait 1");
            Assert.Equal(StartupValues.coinsAtStart + 7, PlayerDataManager.wallet.GetAmountOfCoins());
        }
        finally
        {
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", testFolder);
            // At once: a deferred destroy leaves the loader's repeating invoke one more frame.
            Engine.DestroyImmediate(GameObject.Find("SceneLoader"));
            Engine.DestroyImmediate(GameObject.Find("FPSCounter"));
            typeof(SceneManager).GetField("activeSceneChanged", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }

    [Fact]
    public void PlayerDataIsSavedAndLoadedBackFromTheSaveFolder()
    {
        PlayerDataManager.CreateNewPlayer();
        PlayerDataManager.wallet.AddCoins(5);
        PlayerDataManager.progressState.SetCurrentPlayerLevel(4);
        Assert.True(PlayerDataManager.SaveEverythingToDisk());

        PlayerDataManager.wallet.AddCoins(100);
        PlayerDataManager.progressState.SetCurrentPlayerLevel(9);
        var (loaded, message) = PlayerDataManager.LoadEverythingFromDisk();

        Assert.True(loaded, message);
        Assert.Equal(StartupValues.coinsAtStart + 5, PlayerDataManager.wallet.GetAmountOfCoins());
        Assert.Equal(4, PlayerDataManager.progressState.GetCurrentPlayerLevel());
        Assert.True(File.Exists(Path.Combine(System.Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH"), "wallet.json")));
    }
}
