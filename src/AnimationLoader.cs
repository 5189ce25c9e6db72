/*
 * Parses animation state machine JSON into AnimationParent objects and caches them in one shared
 * static dictionary. Resource loads are keyed by resource name and text asset loads by a Hash128
 * of the text, so identical text in different assets yields one shared instance. Every caller
 * receives the same cached object, so changing it affects all users.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AnimationLoader
{
    readonly static Dictionary<string, AnimationParent> animationParentCache = new Dictionary<string, AnimationParent>();

    public static AnimationParent LoadFromJson(string jsonString)
    {
        return JsonUtility.FromJson<AnimationParent>(jsonString);
    }

    /// <summary>
    /// Loads and caches AnimationParent from resources.
    /// </summary>
    /// <param name="resourceName">Same path as would be given for textAsset</param>
    /// <returns>New or cached animationParent</returns>
    public static AnimationParent LoadFromResources(string resourceName, bool storeToCache = true)
    {
        // With storeToCache false the cache is neither read nor written, so each call parses the
        // resource afresh.
        if (storeToCache && animationParentCache.ContainsKey(resourceName))
        {
            return animationParentCache[resourceName];
        }

        var textAsset = AccessTextAssetResource(resourceName);

        var animationParent = LoadFromJson(textAsset.text);

        if (storeToCache)
        {
            animationParentCache[resourceName] = animationParent;
        }

        return animationParent;
    }

    public static AnimationParent LoadFromTextAsset(TextAsset textAsset, bool storeToCache = true)
    {
        if (!storeToCache)
        {
            return LoadFromJson(textAsset.text);
        }

        var hash128Value = Hash128.Compute(textAsset.text);
        string hashString = hash128Value.ToString();

        if (animationParentCache.ContainsKey(hashString))
        {
            return animationParentCache[hashString];
        }

        AnimationParent animationParent = LoadFromJson(textAsset.text);

        // A null parse is logged and reported to GameAnalytics as critical, yet it is still
        // cached, so later loads of the same text return null without reporting again.
        if (animationParent == null)
        {
            Debug.LogError("Could not load file " + textAsset.text);
            GameAnalyticsSDK.GameAnalytics.NewErrorEvent(GameAnalyticsSDK.GAErrorSeverity.Critical, "Could not load file " + textAsset.text);
        }
        animationParentCache[hashString] = animationParent;

        return animationParent;
    }

    private static TextAsset AccessTextAssetResource(string resourceName)
    {
        return Resources.Load<TextAsset>(resourceName);
    }

    private static void FreeTextAssetResource(TextAsset textAsset)
    {
        Resources.UnloadAsset(textAsset);
    }
}
