// Stand-in for Unity's UnityEngine.Input (Unity can't run here). The host feeds the keys held in
// each frame (SetKeys); Down/Up are the edges between two frames and hold for the whole frame
// (FixedUpdate included). Buttons and axes are names mapped to keys, the project's input setting.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Input
    {
        /// <summary>Keys of the two ends of an axis.</summary>
        public sealed class AxisKeys
        {
            public KeyCode[] Negative;
            public KeyCode[] Positive;

            public AxisKeys(KeyCode[] negative, KeyCode[] positive)
            {
                Negative = negative;
                Positive = positive;
            }
        }

        /// <summary>Button name to keys (any of them presses the button).</summary>
        public static readonly Dictionary<string, KeyCode[]> Buttons = new Dictionary<string, KeyCode[]>();

        /// <summary>Axis name to keys; the value is -1, 0 or 1 (digital keys, no smoothing).</summary>
        public static readonly Dictionary<string, AxisKeys> Axes = new Dictionary<string, AxisKeys>();

        private static HashSet<KeyCode> s_Fed = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_Previous = new HashSet<KeyCode>();
        private static Vector3 s_MousePosition;
        private static string[] s_JoystickNames = new string[0];

        static Input()
        {
            SetDefaults();
        }

        private static void SetDefaults()
        {
            Buttons.Clear();
            Axes.Clear();
            Buttons["Shoot"] = new[] { KeyCode.Z };
            Buttons["Bomb"] = new[] { KeyCode.X };
            Buttons["Slow"] = new[] { KeyCode.LeftShift };
            Buttons["Special"] = new[] { KeyCode.C };
            Buttons["Pause"] = new[] { KeyCode.Escape };
            Buttons["Skip"] = new[] { KeyCode.LeftControl };
            Buttons["Submit"] = new[] { KeyCode.Z, KeyCode.Return };
            Buttons["Cancel"] = new[] { KeyCode.X, KeyCode.Escape };
            Axes["Horizontal"] = new AxisKeys(new[] { KeyCode.LeftArrow }, new[] { KeyCode.RightArrow });
            Axes["Vertical"] = new AxisKeys(new[] { KeyCode.DownArrow }, new[] { KeyCode.UpArrow });
        }

        /// <summary>Keys held from the next frame on (until fed again). Mouse buttons are Mouse0..2.</summary>
        public static void SetKeys(IEnumerable<KeyCode> held)
        {
            s_Fed = new HashSet<KeyCode>(held);
        }

        /// <summary>Mouse position in pixels, as the host sets it.</summary>
        public static void SetMousePosition(Vector3 position)
        {
            s_MousePosition = position;
        }

        /// <summary>Names of the connected joysticks (none unless the host sets them).</summary>
        public static void SetJoystickNames(params string[] names)
        {
            s_JoystickNames = names ?? new string[0];
        }

        internal static void BeginFrame()
        {
            var t = s_Previous;
            s_Previous = s_Held;
            s_Held = t;
            s_Held.Clear();
            s_Held.UnionWith(s_Fed);
        }

        internal static void Reset()
        {
            s_Fed = new HashSet<KeyCode>();
            s_Held = new HashSet<KeyCode>();
            s_Previous = new HashSet<KeyCode>();
            s_MousePosition = default(Vector3);
            s_JoystickNames = new string[0];
            SetDefaults();
        }

        public static bool GetKey(KeyCode key)
        {
            return s_Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Held.Contains(key) && !s_Previous.Contains(key);
        }

        private static KeyCode[] ButtonKeys(string buttonName)
        {
            if (!Buttons.TryGetValue(buttonName, out var keys))
                throw new System.ArgumentException("Input Button " + buttonName + " is not setup.");
            return keys;
        }

        public static bool GetButton(string buttonName)
        {
            foreach (var k in ButtonKeys(buttonName))
                if (GetKey(k))
                    return true;
            return false;
        }

        // Down when the button as a whole goes from released to pressed.
        public static bool GetButtonDown(string buttonName)
        {
            bool now = false, before = false;
            foreach (var k in ButtonKeys(buttonName))
            {
                now |= s_Held.Contains(k);
                before |= s_Previous.Contains(k);
            }
            return now && !before;
        }

        public static bool GetButtonUp(string buttonName)
        {
            bool now = false, before = false;
            foreach (var k in ButtonKeys(buttonName))
            {
                now |= s_Held.Contains(k);
                before |= s_Previous.Contains(k);
            }
            return !now && before;
        }

        public static float GetAxisRaw(string axisName)
        {
            if (!Axes.TryGetValue(axisName, out var axis))
                throw new System.ArgumentException("Input Axis " + axisName + " is not setup.");
            float v = 0f;
            foreach (var k in axis.Negative)
                if (GetKey(k))
                {
                    v -= 1f;
                    break;
                }
            foreach (var k in axis.Positive)
                if (GetKey(k))
                {
                    v += 1f;
                    break;
                }
            return v;
        }

        public static float GetAxis(string axisName)
        {
            return GetAxisRaw(axisName);
        }

        public static bool anyKeyDown
        {
            get
            {
                foreach (var k in s_Held)
                    if (!s_Previous.Contains(k))
                        return true;
                return false;
            }
        }

        public static Vector3 mousePosition => s_MousePosition;

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static string[] GetJoystickNames()
        {
            return (string[])s_JoystickNames.Clone();
        }
    }
}
