// Stand-in for Unity's Input: state fed by the host (SetKey, SetMousePosition, SetTouches); nothing pressed by default.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Return = 13, Space = 32,
        A = 97, D = 100, E = 101, Q = 113, S = 115, W = 119,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>A key press or release is seen by GetKeyDown/GetKeyUp for the whole frame
    /// (Time.frameCount) in which it is first asked about.</summary>
    public static class Input
    {
        private class Edge
        {
            public bool pending = true;
            public int frame;
        }

        private static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, Edge> s_down = new Dictionary<KeyCode, Edge>();
        private static readonly Dictionary<KeyCode, Edge> s_up = new Dictionary<KeyCode, Edge>();
        private static Touch[] s_touches = new Touch[0];

        public static bool touchSupported { get; private set; }
        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return s_touches.Length; } }

        // ---- fed by the host ----

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed == s_held.Contains(key))
                return;
            if (pressed)
            {
                s_held.Add(key);
                s_down[key] = new Edge();
            }
            else
            {
                s_held.Remove(key);
                s_up[key] = new Edge();
            }
        }

        public static void SetMousePosition(Vector3 position)
        {
            mousePosition = position;
        }

        /// <summary>Whether the device has touch, and the touches of this moment.</summary>
        public static void SetTouches(bool supported, params Touch[] touches)
        {
            touchSupported = supported;
            s_touches = touches ?? new Touch[0];
        }

        // ---- read by the game ----

        public static bool GetKey(KeyCode key)
        {
            return s_held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Seen(s_down, key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Seen(s_up, key);
        }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_touches.Length)
                throw new System.ArgumentException("Index out of bounds.");
            return s_touches[index];
        }

        private static bool Seen(Dictionary<KeyCode, Edge> edges, KeyCode key)
        {
            Edge e;
            if (!edges.TryGetValue(key, out e))
                return false;
            if (e.pending)
            {
                e.pending = false;
                e.frame = Time.frameCount;
            }
            if (e.frame == Time.frameCount)
                return true;
            // An edge nobody asks about stays pending with no time limit, so a query many frames
            // after the press still returns true for a frame. Unity reports the press only in its
            // own frame.
            edges.Remove(key);
            return false;
        }
    }
}
