/*
 * Serves build date, short hash and long hash text from a lazily filled cache. On a cache miss,
 * each getter starts a web request for the matching streaming asset through the
 * AndroidStreamingAssetDownloader singleton, creating its GameObject if needed, and caches an
 * empty string at once. When the request succeeds, the downloader's coroutine later overwrites
 * that cache entry through the matching Set method.
 */
using UnityEngine;
using UnityEngine.Networking;
using TMPro;
using System.IO;

public static class BuildDateAndHash
{
    public static readonly string filenameBuildDate = "builddate.txt";
    public static readonly string filenameShortHash = "shorthash.txt";
    public static readonly string filenameLongHash = "longhash.txt";
    static string cachedBuildDate = null;
    static string cachedShortHash = null;
    static string cachedLongHash = null;

    /// <summary>
    /// Only the long hash request carries the callback, so it fires when that download ends,
    /// whether or not the other two have finished.
    /// </summary>
    public static void StartAndroidLoading(System.Action androidCallback)
    {
        GetBuildDate();
        GetShortHash();
        GetLongHash(androidCallback);
    }

    public static string GetBuildDate()
    {
        // The empty string cached on a miss counts as filled, so a second call never starts
        // another request.
        if (cachedBuildDate != null)
        {
            return cachedBuildDate;
        }
        cachedBuildDate = LoadDataFromTextAsset(filenameBuildDate);
        return cachedBuildDate;
    }

    public static void SetBuildDate(string buildDate)
    {
        cachedBuildDate = buildDate;
    }

    public static string GetShortHash()
    {
        if (cachedShortHash != null)
        {
            return cachedShortHash;
        }
        cachedShortHash = LoadDataFromTextAsset(filenameShortHash);
        return cachedShortHash;
    }

    public static void SetShortHash(string shortHash)
    {
        cachedShortHash = shortHash;
    }

    public static string GetLongHash(System.Action androidCallback)
    {
        if (cachedLongHash != null)
        {
            return cachedLongHash;
        }
        // Once a value is cached, the callback is not invoked, so only the first caller is
        // notified.
        cachedLongHash = LoadDataFromTextAsset(filenameLongHash, androidCallback);
        return cachedLongHash;
    }

    public static void SetLongHash(string longHash)
    {
        cachedLongHash = longHash;
    }

    static string LoadDataFromTextAsset(string nameOfTheAsset, System.Action androidCallback = null)
    {

        string channelRelativePath = Path.Combine(Application.streamingAssetsPath, nameOfTheAsset);
        if (AndroidStreamingAssetDownloader.singleton == null)
        {
            GameObject go = new GameObject("AndroidStreamingAssetDownloader");
            go.AddComponent<AndroidStreamingAssetDownloader>();
            // FastInit sets the singleton at once, so the call below can use it within the same
            // call.
            go.GetComponent<AndroidStreamingAssetDownloader>().FastInit();
        }

        AndroidStreamingAssetDownloader.singleton.DoDownloadAndUpdate(channelRelativePath, androidCallback);
        return "";
    }
}
