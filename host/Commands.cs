// The typed commands of the start: each turns into the input Unity would get from a finger or a
// mouse (pointer events, OnMouse messages, the mouse state), an editor context menu, or a look at
// what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class Commands
{
    private const int framesAfterCommand = 12;
    private readonly Action runFrame;

    public Commands(Action runFrame)
    {
        this.runFrame = runFrame;
    }

    public void RunFrame() => runFrame();

    private void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            runFrame();
        }
    }

    private void RunSeconds(float seconds)
    {
        RunFrames(Math.Max(1, (int)Math.Round(seconds / Program.FrameTime)));
    }

    /// <summary>
    /// Splits on blanks; double quotes keep a name with blanks together.
    /// </summary>
    public static List<string> Tokenize(string line)
    {
        var tokens = new List<string>();
        var current = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char ch in line)
        {
            if (ch == '"')
            {
                quoted = !quoted;
                any = true;
            }
            else if (char.IsWhiteSpace(ch) && !quoted)
            {
                if (any)
                {
                    tokens.Add(current.ToString());
                }
                current.Clear();
                any = false;
            }
            else
            {
                current.Append(ch);
                any = true;
            }
        }
        if (any)
        {
            tokens.Add(current.ToString());
        }
        return tokens;
    }

    /// <summary>
    /// Runs one command line; false when it asks to quit.
    /// </summary>
    public bool Execute(string line)
    {
        var tokens = Tokenize(line);
        if (tokens.Count == 0)
        {
            return true;
        }
        string command = tokens[0].ToLowerInvariant();
        var rest = tokens.Skip(1).ToList();
        try
        {
            switch (command)
            {
                case "tap" when rest.Count > 0:
                    Tap(string.Join(" ", rest));
                    break;
                case "hold" when rest.Count > 1 && TryNumber(rest.Last(), out float holdSeconds):
                    Hold(string.Join(" ", rest.Take(rest.Count - 1)), holdSeconds);
                    break;
                case "drag" when rest.Count == 2:
                    Drag(rest[0], rest[1]);
                    break;
                case "scroll" when rest.Count == 1 && TryNumber(rest[0], out float amount):
                    Input.AddScroll(amount);
                    RunFrames(framesAfterCommand);
                    break;
                case "wait" when rest.Count == 1 && TryNumber(rest[0], out float seconds):
                    RunSeconds(seconds);
                    break;
                case "menu" when rest.Count > 1:
                    Menu(rest[0], string.Join(" ", rest.Skip(1)));
                    break;
                case "pause" when rest.Count == 0:
                case "resume" when rest.Count == 0:
                    Engine.Broadcast("OnApplicationPause", command == "pause");
                    RunFrames(framesAfterCommand);
                    break;
                case "screen" when rest.Count <= 1:
                    Console.Write(Screen(rest.Count == 1 ? rest[0] : null));
                    break;
                case "quit" when rest.Count == 0:
                    // A phone pauses an app before it closes it.
                    Engine.Broadcast("OnApplicationPause", true);
                    return false;
                default:
                    Console.WriteLine("Unknown command: " + line.Trim() + " (tap, hold, drag, scroll, wait, menu, pause, resume, screen, quit)");
                    break;
            }
        }
        catch (ArgumentException ex)
        {
            Console.WriteLine(ex.Message);
        }
        return true;
    }

    private static bool TryNumber(string text, out float value)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    private static GameObject Target(string name)
    {
        return Engine.FindTarget(name) ?? throw new ArgumentException("No active object named " + name);
    }

    private static PointerEventData Pointer(GameObject over, Vector3 position, bool dragging)
    {
        return new PointerEventData
        {
            position = position,
            pointerId = -1,
            dragging = dragging,
            pointerCurrentRaycast = new RaycastResult { gameObject = over },
        };
    }

    /// <summary>
    /// A UI object's position is its place on screen; a world object is seen through the map's
    /// camera where there is one, else the main camera, the screen's middle showing the camera's
    /// position.
    /// </summary>
    public static Vector3 ScreenPosition(GameObject target)
    {
        var camera = UnityEngine.Object.FindObjectOfType<MapCamera>()?.GetComponent<Camera>() ?? Camera.main;
        if (target.transform is RectTransform || camera == null)
        {
            return target.transform.position;
        }
        float pixelsPerUnit = UnityEngine.Screen.height / (2f * camera.orthographicSize);
        var offset = (target.transform.position - camera.transform.position) * pixelsPerUnit;
        return new Vector3(UnityEngine.Screen.width / 2f + offset.x, UnityEngine.Screen.height / 2f + offset.y, 0);
    }

    private static bool TakesPointer(GameObject go)
    {
        return go.activeInHierarchy && go.GetComponents<Component>()
            .Any(c => c is IEventSystemHandler || c is UnityEngine.UI.Graphic || c is Collider);
    }

    /// <summary>
    /// What a tap on the object hits first, as Unity's raycast would: the last drawn active
    /// object inside it that takes pointer events or draws, else the object itself.
    /// </summary>
    private static GameObject Hit(GameObject target)
    {
        return Engine.Hierarchy(target).Where(TakesPointer).DefaultIfEmpty(target).Last();
    }

    /// <summary>
    /// Where a finger put on the named object lands, as Unity's event system finds the topmost
    /// raycast target at that point: a UI rect drawn after it (the UI over the world) that covers
    /// the point takes the press instead, and is named.
    /// </summary>
    private static (GameObject, Vector3) Land(string name)
    {
        var hit = Hit(Target(name));
        var position = ScreenPosition(hit);
        var all = Engine.SceneObjects();
        var receiver = all.Skip(hit.transform is RectTransform ? all.IndexOf(hit) + 1 : 0)
            .Where(g => g.transform is RectTransform rect && Covers(rect, position) && TakesPointer(g)).DefaultIfEmpty(hit).Last();
        if (receiver != hit)
        {
            Console.WriteLine($"{name} is covered: {Engine.PathOf(receiver)} takes the press");
        }
        return (receiver, position);
    }

    private static bool Covers(RectTransform rect, Vector3 point)
    {
        var size = rect.sizeDelta;
        return Math.Abs(point.x - rect.position.x) * 2 < size.x && Math.Abs(point.y - rect.position.y) * 2 < size.y;
    }

    /// <summary>
    /// The object whose collider takes the mouse: the hit or the first of its parents with one.
    /// </summary>
    private static GameObject MouseTarget(GameObject hit)
    {
        for (var t = hit.transform; t != null; t = t.parent)
        {
            var collider = t.GetComponent<Collider>();
            if (collider != null)
            {
                return collider.enabled ? t.gameObject : null;
            }
        }
        return null;
    }

    private static void SendMouse(GameObject hit, string message)
    {
        var target = MouseTarget(hit);
        if (target == null)
        {
            return;
        }
        foreach (var behaviour in target.GetComponents<MonoBehaviour>().Where(b => b.isActiveAndEnabled))
        {
            Engine.SendMessage(behaviour, message);
        }
    }

    private void Press(GameObject hit, Vector3 position)
    {
        Input.SetMouse(position, true);
        var data = Pointer(hit, position, false);
        ExecuteEvents.ExecuteHierarchy<IPointerDownHandler>(hit, h => h.OnPointerDown(data));
        SendMouse(hit, "OnMouseDown");
        runFrame();
    }

    private void Release(GameObject pressed, GameObject over, Vector3 position, bool dragging)
    {
        Input.SetMouse(position, false);
        var data = Pointer(over, position, dragging);
        ExecuteEvents.ExecuteHierarchy<IPointerUpHandler>(pressed, h => h.OnPointerUp(data));
        if (dragging)
        {
            ExecuteEvents.ExecuteHierarchy<IEndDragHandler>(pressed, h => h.OnEndDrag(data));
        }
        else if (pressed == over)
        {
            ExecuteEvents.ExecuteHierarchy<IPointerClickHandler>(pressed, h => h.OnPointerClick(data));
        }
        SendMouse(pressed, "OnMouseUp");
        if (MouseTarget(pressed) != null && MouseTarget(pressed) == MouseTarget(over))
        {
            SendMouse(pressed, "OnMouseUpAsButton");
        }
        RunFrames(framesAfterCommand);
    }

    /// <summary>
    /// Press and release on an object, or click the IMGUI button with that label.
    /// </summary>
    public void Tap(string name)
    {
        var target = Engine.FindTarget(name);
        if (target == null && GUI.HasButton(name))
        {
            GUI.Click(name);
            RunFrames(framesAfterCommand);
            return;
        }
        Hold(name, 0);
    }

    public void Hold(string name, float seconds)
    {
        var (hit, position) = Land(name);
        Press(hit, position);
        if (seconds > 0)
        {
            RunSeconds(seconds);
        }
        Release(hit, hit, position, false);
    }

    /// <summary>
    /// Press on one object, move to the other over a few frames with the drag handlers, release
    /// there.
    /// </summary>
    public void Drag(string fromName, string toName)
    {
        var (from, start) = Land(fromName);
        var (to, end) = Land(toName);
        Press(from, start);
        var data = Pointer(from, start, true);
        ExecuteEvents.ExecuteHierarchy<IBeginDragHandler>(from, h => h.OnBeginDrag(data));
        const int steps = 10;
        for (int i = 1; i <= steps; i++)
        {
            var position = Vector3.Lerp(start, end, i / (float)steps);
            Input.SetMouse(position, true);
            var step = Pointer(i == steps ? to : from, position, true);
            ExecuteEvents.ExecuteHierarchy<IDragHandler>(from, h => h.OnDrag(step));
            runFrame();
        }
        Release(from, to, end, true);
    }

    /// <summary>
    /// Runs the [ContextMenu] method with that label on one of the object's components.
    /// </summary>
    public void Menu(string objectName, string label)
    {
        var target = Target(objectName);
        foreach (var component in target.GetComponents<MonoBehaviour>())
        {
            for (var type = component.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.GetCustomAttributes<UnityEngine.ContextMenu>().Any(a => a.menuItem == label));
                if (method != null)
                {
                    Engine.SendMessage(component, method.Name);
                    RunFrames(framesAfterCommand);
                    return;
                }
            }
        }
        throw new ArgumentException($"No context menu \"{label}\" on {objectName}");
    }

    /// <summary>
    /// What the active objects draw, by hierarchy path: texts, IMGUI buttons and text areas,
    /// Spine objects with their skin and animations, sprites and cameras.
    /// </summary>
    public static string Screen(string under)
    {
        var root = under == null ? null : Target(under);
        // Objects resting in a pool are kept out of view; they show only when asked for.
        var objects = root == null ? Engine.SceneObjects().Where(g => g.GetComponentInParent<GameObjectPoolManager>() == null) : Engine.Hierarchy(root);
        var text = new StringBuilder();
        foreach (var go in objects.Where(g => g.activeInHierarchy))
        {
            string path = Engine.PathOf(go);
            foreach (var component in go.GetComponents<Component>())
            {
                string shown = Describe(component);
                if (shown != null)
                {
                    text.AppendLine(path + ": " + shown);
                }
            }
            foreach (var drawn in GUI.Drawn.Where(d => d.owner == go))
            {
                text.AppendLine($"{path}: {(drawn.isButton ? "button" : "text area")} \"{GUI.Normalize(drawn.text)}\"");
            }
        }
        return text.ToString();
    }

    private static string Describe(Component component)
    {
        switch (component)
        {
            case TMP_Text tmp when tmp.enabled && tmp.text.Length > 0:
                return $"text \"{GUI.Normalize(tmp.text)}\"";
            case TextMesh mesh when mesh.text.Length > 0:
                return $"text \"{mesh.text}\"";
            case Camera camera when camera.enabled:
                return $"camera at {camera.transform.position} size {camera.orthographicSize:0.##}";
            case SpriteRenderer sprite when sprite.enabled:
                return "sprite";
            case SkeletonAnimation skeleton when skeleton.enabled && skeleton.skeleton != null && (skeleton.GetComponent<MeshRenderer>()?.enabled ?? true):
                return Spine(skeleton.skeleton, skeleton.AnimationState);
            case SkeletonGraphic graphic when graphic.enabled && graphic.Skeleton != null && !(graphic.GetComponent<CanvasRenderer>()?.cull ?? false):
                return Spine(graphic.Skeleton, graphic.AnimationState);
        }
        return null;
    }

    private static string Spine(global::Spine.Skeleton skeleton, global::Spine.AnimationState state)
    {
        var tracks = state.Tracks.Select(t => $"{t.TrackIndex}:{t.Animation.Name}");
        var held = state.HeldPoses.Select(p => $"{p.Key}:{p.Value}").ToList();
        string holding = held.Count > 0 ? $" held [{string.Join(", ", held)}]" : "";
        string alpha = skeleton.A < 1f ? $" alpha {skeleton.A:0.##}" : "";
        return $"spine skin {skeleton.Skin.Name} [{string.Join(", ", tracks)}]{holding}{alpha}";
    }
}
