/*
 * Tests that the game starts through its loading scene and keeps player data between runs. The
 * first two tests run the built game as its own process on a subfolder of the save folder and feed
 * it typed commands. Between runs they edit or delete save files, so the next start shows what it
 * read from disk. The third test saves and loads in this process, against the same
 * PERSISTENT_DATA_PATH variable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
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
        // The game reads its save folder from this variable, so each run is pointed at the test's
        // own subfolder.
        start.Environment["PERSISTENT_DATA_PATH"] = folder;
        using var game = Process.Start(start);
        game.StandardInput.Write(commands);
        game.StandardInput.Close();
        // Output is read to its end before waiting for exit, so the game is never left blocked on
        // a full output pipe while the test waits.
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }

    private static void SetSavedCoins(string folder, int coins)
    {
        string wallet = Path.Combine(folder, "wallet.json");
        // Only the number after "coins": changes and the rest of the saved wallet stays, e.g.
        // "coins":50 becomes "coins":321.
        File.WriteAllText(wallet, Regex.Replace(File.ReadAllText(wallet), "\"coins\":\\d+", $"\"coins\":{coins}"));
    }

    [Fact]
    public void TheLoadingSceneLoadsTheMansionOnANewPlayerThenOnTheSavedOne()
    {
        string folder = Path.Combine(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH"), "start");

        // The folder starts empty, so this first run plays a new player.
        string first = RunGame(folder, "wait 4\nscreen \"Main Camera\"\nscreen \"Map Camera\"\nscreen CoinsText\nquit\n");
        Assert.Contains("Scenes: Loading, Mansion", first);
        // The loader sizes the main camera; the map keeps its own zoom.
        Assert.Contains("Main Camera: camera at (0.0, 0.0, 0.0) size 150", first);
        Assert.Contains("size 4.9", first);
        Assert.Contains($"CoinsText: text \"{StartupValues.coinsAtStart} Coins\"", first);

        // The first run left a wallet file, since this edit reads it. A second run that shows 321
        // proves the start loaded the save rather than making a new player.
        SetSavedCoins(folder, 321);
        Assert.Contains("CoinsText: text \"321 Coins\"", RunGame(folder, "wait 3\nscreen CoinsText\nquit\n"));
    }

    [Fact]
    public void ASaveFileThatIsGoneStartsThatPartAnewAndTheOthersKeepWhatWasSaved()
    {
        string folder = Path.Combine(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH"), "partial");
        // One short run writes every save file, so the next step has a wallet to edit.
        RunGame(folder, "wait 1\nquit\n");
        SetSavedCoins(folder, 321);
        File.Delete(Path.Combine(folder, "mergeboard_garage.json"));

        Assert.Contains("CoinsText: text \"321 Coins\"", RunGame(folder, "wait 3\nscreen CoinsText\nquit\n"));
        Assert.Contains("\"coins\":321", File.ReadAllText(Path.Combine(folder, "wallet.json")));
        // The deleted board is written again, while the wallet on disk still holds the edited 321.
        Assert.True(File.Exists(Path.Combine(folder, "mergeboard_garage.json")));
    }

    [Fact]
    public void PlayerDataIsSavedAndLoadedBackFromTheSaveFolder()
    {
        PlayerDataManager.CreateNewPlayer();
        PlayerDataManager.wallet.AddCoins(5);
        PlayerDataManager.progressState.SetCurrentPlayerLevel(4);
        Assert.True(PlayerDataManager.SaveEverythingToDisk());

        // These changes come after the save, so the load must replace them: coins go back to
        // coinsAtStart + 5 and level to 4.
        PlayerDataManager.wallet.AddCoins(100);
        PlayerDataManager.progressState.SetCurrentPlayerLevel(9);
        var (loaded, message) = PlayerDataManager.LoadEverythingFromDisk();

        Assert.True(loaded, message);
        Assert.Equal(StartupValues.coinsAtStart + 5, PlayerDataManager.wallet.GetAmountOfCoins());
        Assert.Equal(4, PlayerDataManager.progressState.GetCurrentPlayerLevel());
        Assert.True(File.Exists(Path.Combine(System.Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH"), "wallet.json")));
    }
}
