// Stand-in for Unity's Input and Touch, fed by the host's typed commands (no device here).
using System;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static bool pressed;
        private static bool pressedLastFrame;
        private static bool pendingPressed;
        private static Vector3 pendingPosition;
        private static float scroll;
        private static float pendingScroll;

        public static Vector3 mousePosition { get; private set; }

        public static bool touchSupported => false;

        public static int touchCount => 0;

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        /// <summary>
        /// Only button 0 can be pressed here; Unity also reports right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && pressed;

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed && !pressedLastFrame;

        public static bool GetMouseButtonUp(int button) => button == 0 && !pressed && pressedLastFrame;

        /// <summary>
        /// Other axis names give 0; Unity throws for an axis not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0f;

        /// <summary>
        /// The host moves the mouse and holds or releases its button; it takes effect next frame.
        /// </summary>
        public static void SetMouse(Vector3 position, bool buttonDown)
        {
            pendingPosition = position;
            pendingPressed = buttonDown;
        }

        public static void AddScroll(float amount)
        {
            pendingScroll += amount;
        }

        internal static void BeginFrame()
        {
            pressedLastFrame = pressed;
            pressed = pendingPressed;
            mousePosition = pendingPosition;
            scroll = pendingScroll;
            pendingScroll = 0;
        }
    }
}
