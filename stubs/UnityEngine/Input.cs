// Stand-in for the engine's input (UnityEngine.Input). The host presses keys and buttons and sets
// axes; a key or button is "down" only on the first frame after it was pressed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { E = 101, R = 114, Escape = 27, LeftControl = 306 }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), before = new HashSet<string>(),
            down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(Key(key));
        public static bool GetKeyDown(KeyCode key) => down.Contains(Key(key));
        public static bool GetKeyUp(KeyCode key) => up.Contains(Key(key));
        public static bool GetKeyDown(string name) => GetKeyDown(ToKeyCode(name));

        public static bool GetButton(string name) => held.Contains(Button(name));
        public static bool GetButtonDown(string name) => down.Contains(Button(name));
        public static bool GetButtonUp(string name) => up.Contains(Button(name));

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
        /// <summary>
        /// No smoothing is applied in this stub: GetAxis and GetAxisRaw both return the value last
        /// set. In Unity, GetAxis eases toward the input over time, and only GetAxisRaw returns it
        /// unsmoothed.
        /// </summary>
        public static float GetAxisRaw(string name) => GetAxis(name);

        // ---- host API ----
        public static void SetKey(KeyCode key, bool pressed) => Set(Key(key), pressed);
        public static void SetButton(string name, bool pressed) => Set(Button(name), pressed);
        public static void SetAxis(string name, float value) => axes[name] = Mathf.Clamp(value, -1f, 1f);

        static string Key(KeyCode k) => "key:" + k;
        static string Button(string n) => "button:" + n;
        static void Set(string id, bool pressed) { if (pressed) held.Add(id); else held.Remove(id); }

        static KeyCode ToKeyCode(string name)
        {
            if (Enum.TryParse(name.Replace(" ", ""), true, out KeyCode k)) return k;
            throw new ArgumentException($"No key is called \"{name}\".");
        }

        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            foreach (var id in held) if (!before.Contains(id)) down.Add(id);
            foreach (var id in before) if (!held.Contains(id)) up.Add(id);
            before.Clear();
            before.UnionWith(held);
        }

        internal static void Reset()
        {
            held.Clear(); before.Clear(); down.Clear(); up.Clear(); axes.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
