/*
 * The game clock: the wall clock in Unix milliseconds plus an offset. Developer tools move the
 * offset forward to skip time; the offset is kept in a file in Application.persistentDataPath and
 * read back on first use.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Timer
{
    private static readonly string offsetFilename = "timeOffset.txt";

    private static long offsetInMilliseconds;
    private static bool offsetLoaded;

    private static string GetOffsetFilePath()
    {
        return Path.Combine(Application.persistentDataPath, offsetFilename);
    }

    private static void LoadOffsetIfNeeded()
    {
        if (offsetLoaded)
        {
            return;
        }

        offsetLoaded = true;
        string path = GetOffsetFilePath();
        if (File.Exists(path) && long.TryParse(File.ReadAllText(path).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long saved))
        {
            offsetInMilliseconds = saved;
        }
    }

    public static long GetCurrentTimeInUnixMilliseconds()
    {
        LoadOffsetIfNeeded();
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + offsetInMilliseconds;
    }

    public static void AddMillisecondsToOffset(long milliseconds)
    {
        LoadOffsetIfNeeded();
        offsetInMilliseconds += milliseconds;
    }

    /// <summary>
    /// Throws when the file cannot be written; the caller catches it.
    /// </summary>
    public static void SaveOffsetToDisk()
    {
        LoadOffsetIfNeeded();
        File.WriteAllText(GetOffsetFilePath(), offsetInMilliseconds.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Deletes the file and forgets the offset, so the clock is the wall clock again.
    /// </summary>
    public static (bool, string) DeleteOffsetFromDisk()
    {
        try
        {
            string path = GetOffsetFilePath();
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (Exception ex)
        {
            return (false, ex.ToString());
        }

        offsetInMilliseconds = 0;
        offsetLoaded = true;
        return (true, "");
    }
}
