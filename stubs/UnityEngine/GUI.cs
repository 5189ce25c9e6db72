// Stand-in for Unity's immediate-mode GUI: buttons are clicked by the host and what was drawn is
// kept for the host's screen command.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GUIStyle
    {
        public int fontSize { get; set; }
    }

    public sealed class GUISkin
    {
        private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

        public GUIStyle GetStyle(string styleName)
        {
            if (!styles.TryGetValue(styleName, out var style))
            {
                style = styles[styleName] = new GUIStyle();
            }
            return style;
        }
    }

    public class GUI
    {
        private static List<(GameObject owner, bool isButton, string text)> drawing = new List<(GameObject, bool, string)>();
        private static readonly List<string> pendingClicks = new List<string>();

        public static GUISkin skin { get; set; } = new GUISkin();

        /// <summary>
        /// What the last OnGUI pass drew: the drawing object, whether it is a button, its text.
        /// </summary>
        public static List<(GameObject owner, bool isButton, string text)> Drawn { get; private set; } = new List<(GameObject, bool, string)>();

        internal static GameObject currentOwner;

        public static string Normalize(string text) => string.Join(" ", (text ?? "").Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries));

        public static bool HasButton(string label) => Drawn.Any(d => d.isButton && Normalize(d.text) == Normalize(label));

        /// <summary>
        /// The host taps a button: it returns true once, in the next OnGUI pass that draws it.
        /// </summary>
        public static void Click(string label)
        {
            pendingClicks.Add(Normalize(label));
        }

        public static bool Button(Rect position, string text)
        {
            return Button(position, text, null);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawing.Add((currentOwner, true, text));
            return pendingClicks.Remove(Normalize(text));
        }

        public static string TextArea(Rect position, string text)
        {
            drawing.Add((currentOwner, false, text));
            return text;
        }

        internal static void BeginFrame()
        {
            drawing = new List<(GameObject, bool, string)>();
        }

        internal static void EndFrame()
        {
            Drawn = drawing;
            pendingClicks.Clear();
            currentOwner = null;
        }
    }
}
