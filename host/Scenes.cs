// The scenes the start knows, each built in code with what Unity would load from its scene file.
using System.Collections.Generic;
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
}
