// The scenes the start knows, each built in code with what Unity would load from its scene file.
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    private static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>
    {
        { "Loading", LoadingScene.Build },
        { "Mansion", MansionScene.Build },
    };

    public static IEnumerable<string> Names => builders.Keys;

    public static void RegisterAll()
    {
        foreach (var pair in builders)
        {
            SceneManager.RegisterScene(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// A new scene object under parent (or at the root) with the given components.
    /// </summary>
    public static GameObject Object(string name, Transform parent, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    /// <summary>
    /// A UI object; its position is its place on the 1080 × 1920 screen, in pixels.
    /// </summary>
    public static GameObject Ui(string name, Transform parent, float x, float y, params System.Type[] components)
    {
        var all = new List<System.Type> { typeof(RectTransform) };
        all.AddRange(components);
        var go = Object(name, parent, all.ToArray());
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    private static readonly Dictionary<string, SkeletonDataAsset> skeletons = new Dictionary<string, SkeletonDataAsset>();

    /// <summary>
    /// The placeholder skeleton data asset of Resources/Skeletons/&lt;kind&gt;, shared like an asset.
    /// </summary>
    public static SkeletonDataAsset Skeleton(string kind)
    {
        if (!skeletons.TryGetValue(kind, out var asset))
        {
            asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            asset.name = kind;
            asset.skeletonJSON = Resources.Load<TextAsset>("Skeletons/" + kind) ?? throw new System.ArgumentException("No skeleton " + kind);
            skeletons[kind] = asset;
        }
        return asset;
    }

    /// <summary>
    /// Makes the object a Spine object of that kind (a SkeletonGraphic in the UI, a
    /// SkeletonAnimation in the world) with a SpineHandler, and an AnimationRunner on
    /// Resources/Animations/&lt;kind&gt; when there is one.
    /// </summary>
    public static AnimationRunner Animate(GameObject go, string kind, bool ui = true, string skeletonKind = null)
    {
        if (ui)
        {
            go.AddComponent<SkeletonGraphic>().skeletonDataAsset = Skeleton(skeletonKind ?? kind);
        }
        else
        {
            go.AddComponent<MeshRenderer>();
            go.AddComponent<SkeletonAnimation>().skeletonDataAsset = Skeleton(skeletonKind ?? kind);
        }
        go.AddComponent<SpineHandler>();

        var states = Resources.Load<TextAsset>("Animations/" + kind);
        if (states == null)
        {
            return null;
        }
        var runner = go.AddComponent<AnimationRunner>();
        runner.statesFile = states;
        runner.playbackDefaultAtStart = true;
        return runner;
    }
}
