// Stand-in for the Unity engine, not Unity's code: keyboard and mouse, set by the host before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Quote = 39, Comma = 44, Minus = 45,
        Period = 46, Slash = 47, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        CapsLock = 301, RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        // The pointer in screen pixels.
        public static Vector3 mousePosition { get; set; }

        // The keys and mouse buttons go down now, after any that were held are let go, and stay held.
        public static void Hold(IEnumerable<KeyCode> keys)
        {
            held = new HashSet<KeyCode>(keys);
            before.ExceptWith(held);
        }

        internal static void EndFrame() => before = new HashSet<KeyCode>(held);

        internal static void Reset()
        {
            held.Clear();
            before.Clear();
            mousePosition = Vector3.zero;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => !held.Contains(KeyCode.Mouse0 + button) && before.Contains(KeyCode.Mouse0 + button);

        /// <summary>
        /// Gives only -1, 0 or 1 at once, without the smoothing of Unity's GetAxis, and any name
        /// other than Horizontal reads the vertical keys, where Unity throws for an axis it does
        /// not know.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow)
            : Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow);

        static float Axis(KeyCode plus, KeyCode plus2, KeyCode minus, KeyCode minus2)
            => (GetKey(plus) || GetKey(plus2) ? 1 : 0) - (GetKey(minus) || GetKey(minus2) ? 1 : 0);
    }
}
