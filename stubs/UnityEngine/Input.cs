// Plain stand-in of Unity's input (not Unity's code): keys, mouse and touches that the host sets between frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, G, H, I, J, K, L, N, O, R, U, Space, LeftArrow, RightArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool clicked, mouseDown;
        static Touch? touch;

        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static float GetAxis(string axisName) =>
            (held.Contains(KeyCode.RightArrow) || held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) || held.Contains(KeyCode.A) ? 1 : 0);

        // Host side: a key goes down on the next frame and is held until released.
        public static void Press(KeyCode key) { pressed.Add(key); held.Add(key); }
        public static void Release(KeyCode key) => held.Remove(key);

        // Host side: mouse button 0 goes down at that screen point on the next frame.
        public static void Click(Vector3 at) { mousePosition = at; clicked = true; }

        // Host side: a touch begins there and stays until lifted.
        public static void BeginTouch(Vector2 at) => touch = new Touch { position = at, phase = TouchPhase.Began };
        public static void EndTouch() { if (touch != null) touch = new Touch { position = touch.Value.position, phase = TouchPhase.Ended }; }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            mouseDown = clicked;
            clicked = false;
            touches = touch == null ? new Touch[0] : new[] { touch.Value };
        }

        internal static void EndFrame()
        {
            if (touch?.phase == TouchPhase.Ended) touch = null;
            else if (touch != null) touch = new Touch { position = touch.Value.position, phase = TouchPhase.Stationary };
        }

        internal static void Clear()
        {
            held.Clear();
            pressed.Clear();
            clicked = false;
            touch = null;
            BeginFrame();
        }
    }
}
