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
    private const int framesAfterCommand = 3;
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
            pressPosition = position,
            pointerId = -1,
            dragging = dragging,
            pointerCurrentRaycast = new RaycastResult { gameObject = over },
        };
    }

    private static bool TakesMouse(GameObject target)
    {
        var collider = target.GetComponent<Collider>();
        return collider != null && collider.enabled;
    }

    private static void SendMouse(GameObject target, string message)
    {
        if (TakesMouse(target))
        {
            foreach (var behaviour in target.GetComponents<MonoBehaviour>().Where(b => b.isActiveAndEnabled))
            {
                Engine.SendMessage(behaviour, message);
            }
        }
    }

    private void Press(GameObject target, Vector3 position)
    {
        Input.SetMouse(position, true);
        var data = Pointer(target, position, false);
        ExecuteEvents.ExecuteHierarchy<IPointerDownHandler>(target, h => h.OnPointerDown(data));
        SendMouse(target, "OnMouseDown");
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
        if (pressed == over)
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
        target = target ?? Target(name);
        Press(target, target.transform.position);
        Release(target, target, target.transform.position, false);
    }

    public void Hold(string name, float seconds)
    {
        var target = Target(name);
        Press(target, target.transform.position);
        RunSeconds(seconds);
        Release(target, target, target.transform.position, false);
    }

    /// <summary>
    /// Press on one object, move to the other over a few frames with the drag handlers, release
    /// there.
    /// </summary>
    public void Drag(string fromName, string toName)
    {
        var from = Target(fromName);
        var to = Target(toName);
        Vector3 start = from.transform.position, end = to.transform.position;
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
        var objects = root == null ? Engine.SceneObjects() : Engine.Hierarchy(root);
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
        var tracks = state.Tracks.Where(t => !t.IsEmptyAnimation).Select(t => $"{t.TrackIndex}:{t.Animation.Name}");
        string alpha = skeleton.A < 1f ? $" alpha {skeleton.A:0.##}" : "";
        return $"spine skin {skeleton.Skin.Name} [{string.Join(", ", tracks)}]{alpha}";
    }
}
