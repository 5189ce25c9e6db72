using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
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

    /// <summary>
    /// The game as a process of its own on a save folder, fed typed commands; what it prints.
    /// </summary>
    private static string RunGame(string folder, string commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PERSISTENT_DATA_PATH"] = folder;
        using var game = Process.Start(start);
        game.StandardInput.Write(commands);
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }

    [Fact]
    public void ASaveFileThatIsGoneStartsThatPartAnewAndTheOthersKeepWhatWasSaved()
    {
        string folder = Path.Combine(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH"), "partial");
        string wallet = Path.Combine(folder, "wallet.json");
        RunGame(folder, "wait 1\nquit\n");
        File.WriteAllText(wallet, Regex.Replace(File.ReadAllText(wallet), "\"coins\":\\d+", "\"coins\":321"));
        File.Delete(Path.Combine(folder, "mergeboard_garage.json"));

        Assert.Contains("CoinsText: text \"321 Coins\"", RunGame(folder, "wait 3\nscreen CoinsText\nquit\n"));
        Assert.Contains("\"coins\":321", File.ReadAllText(wallet));
        Assert.True(File.Exists(Path.Combine(folder, "mergeboard_garage.json")));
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
