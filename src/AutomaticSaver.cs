using UnityEngine;

/// <summary>
/// Saves all player data every 10 seconds of real time, and again whenever the app is paused.
/// </summary>
public class AutomaticSaver : MonoBehaviour
{
    private static readonly int doSaveEveryXSeconds = 10;

    /// <summary>
    /// Static, so the schedule is shared by every instance and by direct calls to SaveGameStates.
    /// </summary>
    private static float nextSaveTime = 0;

    // Start is called before the first frame update
    void Start()
    {
        CalculateNextAutomaticSaveTime();
    }

    // Update is called once per frame
    void Update()
    {
        // NOTE: This should be tested for performance issues, is re-saving everything at a constant rate REALLY LAGGY?
        if (Time.realtimeSinceStartup > nextSaveTime)
        {
            // NOTE: Don't want to do this while, because it will freeze the game. KEEP THIS IN THE UPDATE!
            SaveGameStates();
        }
    }

    /// <summary>
    /// On mobile, pause may be the last chance to write to disk before the process is killed.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if(pauseStatus == true)
        {
            CLog.Log($"Game pause started at: {Time.realtimeSinceStartup}");
            SaveGameStates();
        }
        else
        {
            CLog.Log($"Game pause ended at: {Time.realtimeSinceStartup}");
            // The clock kept running during the pause, so the schedule restarts from now instead
            // of saving at once on resume.
            CalculateNextAutomaticSaveTime();
        }
    }

    // NOTE: Making this static, so it can be called other places
    public static void SaveGameStates()
    {
        // The next time is set before saving, so a failed save is retried only after another full
        // interval, not on every frame.
        CalculateNextAutomaticSaveTime();

        if (PlayerDataManager.SaveEverythingToDisk())
        {
            CLog.Log($"Saved everything succesfully at: {Time.realtimeSinceStartup}");
        }
        else
        {
            CLog.Log($"Saving FAILED at: {Time.realtimeSinceStartup}");
        }
    }

    private static void CalculateNextAutomaticSaveTime()
    {
        nextSaveTime = Time.realtimeSinceStartup + doSaveEveryXSeconds;
    }
}
