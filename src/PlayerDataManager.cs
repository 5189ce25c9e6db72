/*
 * Keeps the player's state in six public static fields and moves each one to and from its own
 * UTF-8 JSON file under Application.persistentDataPath, using Newtonsoft. The static constructor
 * runs on first use of the class. If none of the five core files exist, it builds a new player and
 * writes it out; otherwise it loads every file and, if any load fails, rebuilds part by part. Each
 * part has loaders that replace its field, a Save method that returns JSON without writing it, and
 * an AsObject method that reads and parses the file. SaveEverythingToDisk and
 * LoadEverythingFromDisk go through the parts in one fixed order and also handle the Timer offset.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.Text;
using System.IO;
using System;

public static class PlayerDataManager
{
    // All the items on the main board are saved here
    public static MergeBoard garageMergeBoard = null;

    /// <summary>
    /// Like the other state fields, this starts null. Any outside access first triggers the static
    /// constructor, which assigns it.
    /// </summary>
    public static Wallet wallet = null;

    public static ProgressState progressState = null;

    public static Statistics statistics = null;

    public static GameSettings gameSettings = null;

    public static SpawnFactoryState spawnFactoryState = null;

    /// <summary>
    /// Bare file names, one per part; GetSaveFilePath turns each into a full path.
    /// </summary>
    private static readonly string garageMergeboardFilename = "mergeboard_garage.json";
    private static readonly string walletFilename = "wallet.json";
    private static readonly string progressFilename = "progress.json";
    private static readonly string statisticsFilename = "statistics.json";
    private static readonly string spawnFactoryFilename = "spawnFactory.json";
    private static readonly string gameSettingsFilename = "gameSettings.json";

    /// <summary>
    /// The same encoding is used for reading and writing, so files round-trip.
    /// </summary>
    private static readonly Encoding textEncoding = Encoding.UTF8;

    /// <summary>
    /// C# runs this once, before the first access to any member. Errors here are only logged, so
    /// the class still finishes initialising.
    /// </summary>
    static PlayerDataManager()
    {
        // gameSettings.json is not part of the fresh-install check. A device with only that file
        // still counts as fresh, and its settings are overwritten with defaults by the save below.
        if (CheckIfFreshInstall() == true)
        {
            CreateNewPlayer();

            if(SaveEverythingToDisk() == false)
            {
                CLog.Error("Error when saving!");
            }
        }
        else
        {
            (bool loadSuccesful, string errorMessage) = LoadEverythingFromDisk();

            if (loadSuccesful == false)
            {
                Debug.LogError(errorMessage);

                // A part that is missing or does not load starts anew and the others keep what was
                // saved, so no later save writes empty parts over good files.
                CreateNewPlayer();
                // Each loader runs in its own try, so one bad file does not stop the rest. A
                // loader that throws never reaches its assignment, so that field keeps the fresh
                // object from CreateNewPlayer; a missing settings file ends up the same way, as
                // defaults.
                foreach (Action load in new Action[] { LoadGarageMergeBoardFromDisk, LoadWalletFromDisk, LoadProgressStateFromDisk, LoadStatisticsFromDisk, LoadSpawnFactoryStateFromDisk, LoadGameSettingsFromDisk })
                {
                    try
                    {
                        load();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(ex.ToString());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces all six fields with new objects, discarding whatever was loaded; the board gets the
    /// controller's current size, the current Unix time in milliseconds and the garage default
    /// items.
    /// </summary>
    public static void CreateNewPlayer()
    {
        CLog.Log("Creating a new player");
        garageMergeBoard = new MergeBoard(UnityBoardController.GetCurrentBoardSizeX(), UnityBoardController.GetCurrentBoardSizeY(), Timer.GetCurrentTimeInUnixMilliseconds(), MergeBoardDefinitions.garageDefaultItems);
        wallet = new Wallet(StartupValues.coinsAtStart, 0, StartupValues.diamondsAtStart);
        progressState = new ProgressState();
        statistics = new Statistics();
        gameSettings = new GameSettings();
        spawnFactoryState = new SpawnFactoryState();
        spawnFactoryState.GetTutorialGardenToolBarrelSpawn().ResetCurrentIndex();

        // In each default-item tuple, Item2 is the visibility and Item1 is passed to
        // SetItemDiscovered. Only Visible entries are marked as discovered.
        foreach (var definition in MergeBoardDefinitions.garageDefaultItems)
        {
            if (definition.Item2 == ItemVisibility.Visible)
            {
                progressState.SetItemDiscovered(definition.Item1);
            }
        }
    }

    /// <summary>
    /// Every part follows the same pattern. FromJSON parses a given string, FromDisk parses the
    /// part's file, Save returns JSON without touching the disk, and AsObject reads and parses
    /// without assigning the field. A failed read or parse throws instead of returning.
    /// </summary>
    public static void LoadGarageMergeBoardFromJSON(string json)
    {
        garageMergeBoard = JsonConvert.DeserializeObject<MergeBoard>(json);
    }

    public static void LoadGarageMergeBoardFromDisk()
    {
        garageMergeBoard = LoadGarageMergeBoardAsObject();
    }

    public static string SaveGarageMergeBoard()
    {
        return JsonConvert.SerializeObject(garageMergeBoard);
    }

    public static MergeBoard LoadGarageMergeBoardAsObject()
    {
        return JsonConvert.DeserializeObject<MergeBoard>(LoadContentFromDisk(GetSaveFilePath(garageMergeboardFilename)));
    }

    public static void LoadWalletFromJSON(string json)
    {
        wallet = JsonConvert.DeserializeObject<Wallet>(json);
    }

    public static void LoadWalletFromDisk()
    {
        wallet = LoadWalletAsObject();
    }

    public static string SaveWallet()
    {
        return JsonConvert.SerializeObject(wallet);
    }

    public static Wallet LoadWalletAsObject()
    {
        return JsonConvert.DeserializeObject<Wallet>(LoadContentFromDisk(GetSaveFilePath(walletFilename)));
    }

    public static void LoadProgressStateFromJSON(string json)
    {
        progressState = JsonConvert.DeserializeObject<ProgressState>(json);
    }

    public static void LoadProgressStateFromDisk()
    {
        progressState = LoadProgressStateAsObject();
    }

    public static string SaveProgressState()
    {
        return JsonConvert.SerializeObject(progressState);
    }

    public static ProgressState LoadProgressStateAsObject()
    {
        return JsonConvert.DeserializeObject<ProgressState>(LoadContentFromDisk(GetSaveFilePath(progressFilename)));
    }

    public static void LoadStatisticsFromJSON(string json)
    {
        statistics = JsonConvert.DeserializeObject<Statistics>(json);
    }

    public static void LoadStatisticsFromDisk()
    {
        statistics = LoadStatisticsAsObject();
    }

    public static string SaveStatistics()
    {
        return JsonConvert.SerializeObject(statistics);
    }

    public static Statistics LoadStatisticsAsObject()
    {
        return JsonConvert.DeserializeObject<Statistics>(LoadContentFromDisk(GetSaveFilePath(statisticsFilename)));
    }

    public static void LoadSpawnFactoryStateFromJSON(string json)
    {
        spawnFactoryState = JsonConvert.DeserializeObject<SpawnFactoryState>(json);
    }

    public static void LoadSpawnFactoryStateFromDisk()
    {
        spawnFactoryState = LoadSpawnFactoryStateAsObject();
    }

    public static string SaveSpawnFactoryState()
    {
        return JsonConvert.SerializeObject(spawnFactoryState);
    }

    public static SpawnFactoryState LoadSpawnFactoryStateAsObject()
    {
        return JsonConvert.DeserializeObject<SpawnFactoryState>(LoadContentFromDisk(GetSaveFilePath(spawnFactoryFilename)));
    }

    public static void LoadGameSettingsFromJSON(string json)
    {
        gameSettings = JsonConvert.DeserializeObject<GameSettings>(json);
    }

    public static void LoadGameSettingsFromDisk()
    {
        gameSettings = LoadGameSettingsAsObject();
    }

    public static string SaveGameSettings()
    {
        return JsonConvert.SerializeObject(gameSettings);
    }

    public static GameSettings LoadGameSettingsAsObject()
    {
        return JsonConvert.DeserializeObject<GameSettings>(LoadContentFromDisk(GetSaveFilePath(gameSettingsFilename)));
    }

    /// <summary>
    /// Returns true only when all five core files are absent. If even one exists, this counts as an
    /// earlier install, and the missing files are handled by the load fallback in the constructor.
    /// </summary>
    public static bool CheckIfFreshInstall()
    {
        if (File.Exists(PlayerDataManager.GetSaveFilePath(garageMergeboardFilename)) == false &&
            File.Exists(PlayerDataManager.GetSaveFilePath(walletFilename)) == false &&
            File.Exists(PlayerDataManager.GetSaveFilePath(progressFilename)) == false &&
            File.Exists(PlayerDataManager.GetSaveFilePath(statisticsFilename)) == false &&
            File.Exists(PlayerDataManager.GetSaveFilePath(spawnFactoryFilename)) == false)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Writes each part in turn, overwriting its file. Any exception returns false with no message:
    /// files written before the failure keep the new content, later ones keep the old, and the
    /// Timer offset, written last, is skipped.
    /// </summary>
    public static bool SaveEverythingToDisk()
    {
        try
        {
            string garageMergeboardJson = PlayerDataManager.SaveGarageMergeBoard();
            PlayerDataManager.SaveContentToDisk(PlayerDataManager.GetSaveFilePath(PlayerDataManager.garageMergeboardFilename), garageMergeboardJson);

            string walletJson = PlayerDataManager.SaveWallet();
            PlayerDataManager.SaveContentToDisk(PlayerDataManager.GetSaveFilePath(PlayerDataManager.walletFilename), walletJson);

            string progressStateJson = PlayerDataManager.SaveProgressState();
            PlayerDataManager.SaveContentToDisk(PlayerDataManager.GetSaveFilePath(PlayerDataManager.progressFilename), progressStateJson);

            string statisticsJson = PlayerDataManager.SaveStatistics();
            PlayerDataManager.SaveContentToDisk(PlayerDataManager.GetSaveFilePath(PlayerDataManager.statisticsFilename), statisticsJson);

            string spawnFactoryStateJson = PlayerDataManager.SaveSpawnFactoryState();
            PlayerDataManager.SaveContentToDisk(PlayerDataManager.GetSaveFilePath(PlayerDataManager.spawnFactoryFilename), spawnFactoryStateJson);

            string gameSettingsJson = PlayerDataManager.SaveGameSettings();
            PlayerDataManager.SaveContentToDisk(PlayerDataManager.GetSaveFilePath(PlayerDataManager.gameSettingsFilename), gameSettingsJson);

            // Timer doesn't use json, special setup
            Timer.SaveOffsetToDisk();
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true with an empty message when every load succeeds, otherwise false with the
    /// exception text. Fields loaded before the failing step already hold new data, which the
    /// constructor's fallback then replaces and reloads.
    /// </summary>
    public static (bool, string message) LoadEverythingFromDisk()
    {
        try
        {
            PlayerDataManager.LoadGarageMergeBoardFromDisk();
            PlayerDataManager.LoadWalletFromDisk();
            PlayerDataManager.LoadProgressStateFromDisk();
            PlayerDataManager.LoadStatisticsFromDisk();
            PlayerDataManager.LoadSpawnFactoryStateFromDisk();

            // NOTE: Let's not risk messing up the settings by an update.
            if(File.Exists(GetSaveFilePath(gameSettingsFilename)) == true)
            {
                PlayerDataManager.LoadGameSettingsFromDisk();
            }
            else
            {
                // Without a settings file the load still counts as a success, using defaults; the
                // other five parts throw when their file is missing.
                gameSettings = new GameSettings();
            }
        }
        catch (Exception ex)
        {
            return (false, ex.ToString());
        }

        return (true, "");
    }

    // Primarily used for testing
    public static bool DeleteAllSaveFilesFromDisk()
    {
        (bool success, string errorMessage) = DeleteSingleFileIfExists(GetSaveFilePath(garageMergeboardFilename));
        // The first failed deletion ends the method, so files earlier in this order are already
        // gone when it returns false; a file that does not exist counts as success.
        if (success == false)
        {
            CLog.Error(errorMessage);
            return false;
        }

        (success, errorMessage) = DeleteSingleFileIfExists(GetSaveFilePath(walletFilename));
        if (success == false)
        {
            CLog.Error(errorMessage);
            return false;
        }

        (success, errorMessage) = DeleteSingleFileIfExists(GetSaveFilePath(progressFilename));
        if (success == false)
        {
            CLog.Error(errorMessage);
            return false;
        }

        (success, errorMessage) = DeleteSingleFileIfExists(GetSaveFilePath(statisticsFilename));
        if (success == false)
        {
            CLog.Error(errorMessage);
            return false;
        }

        (success, errorMessage) = DeleteSingleFileIfExists(GetSaveFilePath(spawnFactoryFilename));
        if (success == false)
        {
            CLog.Error(errorMessage);
            return false;
        }

        (success, errorMessage) = DeleteSingleFileIfExists(GetSaveFilePath(gameSettingsFilename));
        if (success == false)
        {
            CLog.Error(errorMessage);
            return false;
        }

        (success, errorMessage) = Timer.DeleteOffsetFromDisk();
        // The Timer offset is stored outside these JSON files and is removed through Timer's own
        // method.
        if (success == false)
        {
            CLog.Error(errorMessage);
            return false;
        }

        return true;
    }

    // Primarily used for testing or to delete no longer needed files
    public static (bool, string errorMessage) DeleteSingleFileIfExists(string fullPathToFile)
    {
        // An exception from File.Delete, for example a missing permission, comes back as false
        // with its text instead of propagating.
        try
        {
            if (File.Exists(fullPathToFile))
            {
                File.Delete(fullPathToFile);

                CLog.Log($"File: {fullPathToFile} deleted");
            }
            else
            {
                CLog.Log($"File: {fullPathToFile} does NOT exist, so moving on");
            }
        }
        catch (Exception ex)
        {
            return (false, ex.ToString());
        }

        return (true, "");
    }

    public static string GetSaveFilePath(string filename)
    {
        // Every save file sits directly in Unity's persistent data folder; Path.Combine adds the
        // platform's separator, so wallet.json becomes that folder plus /wallet.json on most
        // platforms.
        return Path.Combine(Application.persistentDataPath, filename);
    }

    public static void SaveContentToDisk(string filename, string fileContent)
    {
        // Despite the parameter name, callers pass the full path from GetSaveFilePath;
        // WriteAllText creates the file or replaces all of its content.
        File.WriteAllText(filename, fileContent, textEncoding);
    }

    public static string LoadContentFromDisk(string filename)
    {
        // Throws when the file is missing, which is how a part's FromDisk and AsObject loaders
        // fail.
        return File.ReadAllText(filename, textEncoding);
    }
}
