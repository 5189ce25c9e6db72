// The scenes the start knows, each built in code with what Unity would load from its scene file.
using System.Collections.Generic;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    private static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>
    {
        { "Loading", LoadingScene.Build },
        { "Mansion", MansionScene.Build },
        { "MergeGoalsTestScene", TestScenes.Menus },
        { "PlayerLevelTestScene", TestScenes.Menus },
        { "NotEnoughTestScene", TestScenes.Menus },
        { "JukeboxScene", TestScenes.Jukebox },
        { "ItemEffectTester", TestScenes.ItemEffects },
        { "PoolPerformanceTester", TestScenes.PoolPerformance },
        { "SerializationPerformanceTester", TestScenes.SerializationPerformance },
        { "DebrisAnimationTester", TestScenes.DebrisAnimation },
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

    /// <summary>
    /// A UI object stretched over the whole screen, taking the taps on whatever lies under it.
    /// </summary>
    public static GameObject FullScreen(GameObject go)
    {
        go.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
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

    public static GameObject Canvas(string name, Transform parent = null)
    {
        return Ui(name, parent, 0, 0, typeof(Canvas));
    }

    public static TextMeshProUGUI Text(string name, Transform parent, float x, float y, string text = "")
    {
        var label = Ui(name, parent, x, y, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A UI button whose click calls the named method on target, as the scene editor wires it.
    /// </summary>
    public static Button TapButton(string name, Transform parent, float x, float y, Object target, string method, string label = null)
    {
        var button = Ui(name, parent, x, y, typeof(Button)).GetComponent<Button>();
        button.onClick.AddPersistentListener(target, method);
        if (label != null)
        {
            Text(name + "Label", button.transform, x, y, label);
        }
        return button;
    }

    /// <summary>
    /// An animated button (ButtonWithSpine on the "Button" state machine) that calls the named
    /// method on target.
    /// </summary>
    public static AnimationRunner SpineButton(string name, Transform parent, float x, float y, Object target, string method, string label = null)
    {
        var go = Ui(name, parent, x, y);
        var runner = Animate(go, "Button");
        var button = go.AddComponent<ButtonWithSpine>();
        button.onClickActions = new Button.ButtonClickedEvent();
        button.onClickActions.AddPersistentListener(target, method);
        if (label != null)
        {
            Text(name + "Label", go.transform, x, y, label);
        }
        return runner;
    }

    /// <summary>
    /// Wires a pointer event of the object to the named method on target.
    /// </summary>
    public static void OnPointer(GameObject go, EventTriggerType eventType, Object target, string method)
    {
        var trigger = go.GetComponent<EventTrigger>() ?? go.AddComponent<EventTrigger>();
        var entry = new EventTrigger.Entry { eventID = eventType };
        entry.callback.AddPersistentListener(target, method);
        trigger.triggers.Add(entry);
    }

    public static T Component<T>(string name, Transform parent) where T : Component
    {
        return Object(name, parent, typeof(T)).GetComponent<T>();
    }
}
