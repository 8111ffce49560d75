// The start: plays the part of Unity's player. It registers the scenes (Scenes.cs), loads the first
// one, feeds the keys of a keys file frame by frame, runs the frames and prints what a player would
// see at each scene change and at the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string first = null, game = null, keysFile = null, add = null;
            int frames = 3000;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--game": game = args[++i]; break;
                    case "--keys": keysFile = args[++i]; break;
                    case "--frames": frames = int.Parse(args[++i]); break;
                    case "--add": add = args[++i]; break;
                    default: first = args[i]; break;
                }
            }
            if (first == null)
            {
                Console.Error.WriteLine("usage: Host.exe <first scene> [--game Touhou|ProjectMelretor|BarrageMusical] [--keys FILE] [--frames N] [--add TYPE]");
                return 2;
            }
            KeyPlan keys = keysFile == null ? new KeyPlan() : KeyPlan.Parse(File.ReadAllLines(keysFile));
            if (add != null && Run.FindType(add) == null)
            {
                Console.Error.WriteLine("no such type: " + add);
                return 2;
            }
            // A message box the game opens is closed as the player would, its text printed.
            MessageBoxes.Watch(() =>
            {
                Run run = new Run(first, game, keys, add);
                run.SceneChanged += name => Console.Write(View.Describe());
                run.Frames(frames);
                Console.Write(View.Describe());
            }, text => Console.WriteLine("message " + text));
            return 0;
        }
    }

    /// <summary> One run of the game: the scenes registered, the first one loaded, keys fed per frame. </summary>
    public class Run
    {
        public readonly KeyPlan Keys;
        public int Frame { get; private set; }
        /// <summary> Raised after the first frame of each scene loaded, the first one included. </summary>
        public event Action<string> SceneChanged;
        bool sceneLoaded;

        public Run(string firstScene, string game = null, KeyPlan keys = null, string addType = null)
        {
            Engine.Reset();
            Keys = keys ?? new KeyPlan();
            if (game != null)
                Shooting.GlobalDataPackage.GameName = (GameType)Enum.Parse(typeof(GameType), game);
            Scenes.Register();
            Engine.SceneLoaded += name => sceneLoaded = true;
            SceneManager.LoadScene(firstScene);
            if (addType != null)
                Scenes.AddScript(FindType(addType));
        }

        public static Type FindType(string name)
        {
            return typeof(Shooting.GlobalDataPackage).Assembly.GetTypes().FirstOrDefault(t => t.Name == name || t.FullName == name);
        }

        /// <summary> Runs n frames (or fewer, if the game quits). </summary>
        public void Frames(int n)
        {
            for (int i = 0; i < n && !Engine.QuitRequested; i++)
            {
                Frame++;
                Input.SetKeys(Keys.At(Frame));
                Vector3? pointer = Keys.PointerAt(Frame);
                if (pointer.HasValue)
                    Input.SetMousePosition(pointer.Value);
                Engine.Frame();
                if (sceneLoaded)
                {
                    sceneLoaded = false;
                    SceneChanged?.Invoke(SceneManager.GetActiveScene().name);
                }
            }
        }

        /// <summary> Runs frames until the condition holds, at most n; true if it held. </summary>
        public bool Until(Func<bool> condition, int n = 3000)
        {
            for (int i = 0; i < n && !condition() && !Engine.QuitRequested; i++)
                Frames(1);
            return condition();
        }
    }

    /// <summary>
    /// The keys file: lines "FROM-TO KEY [KEY...]", frame numbers counted from 1, inclusive; a word
    /// "@X,Y" places the mouse pointer at that screen pixel (from the bottom left) for those frames.
    /// </summary>
    public class KeyPlan
    {
        readonly List<Tuple<int, int, KeyCode[]>> spans = new List<Tuple<int, int, KeyCode[]>>();
        readonly List<Tuple<int, int, Vector3>> pointer = new List<Tuple<int, int, Vector3>>();

        public static KeyPlan Parse(IEnumerable<string> lines)
        {
            KeyPlan plan = new KeyPlan();
            foreach (string line in lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string[] range = parts[0].Split('-');
                int from = int.Parse(range[0]), to = int.Parse(range[range.Length - 1]);
                foreach (string[] xy in parts.Skip(1).Where(p => p.StartsWith("@")).Select(p => p.Substring(1).Split(',')))
                    plan.pointer.Add(Tuple.Create(from, to, new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0)));
                plan.Hold(from, to, parts.Skip(1).Where(p => !p.StartsWith("@")).Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true)).ToArray());
            }
            return plan;
        }

        public KeyPlan Hold(int from, int to, params KeyCode[] keys)
        {
            spans.Add(Tuple.Create(from, to, keys));
            return this;
        }

        public IEnumerable<KeyCode> At(int frame)
        {
            return spans.Where(s => s.Item1 <= frame && frame <= s.Item2).SelectMany(s => s.Item3).Distinct();
        }

        public Vector3? PointerAt(int frame)
        {
            return pointer.LastOrDefault(p => p.Item1 <= frame && frame <= p.Item2)?.Item3;
        }
    }

    /// <summary> What a player would see: the scene, every active text and every visible sprite, in screen order. </summary>
    public static class View
    {
        public static List<string> Texts()
        {
            // Fully transparent texts (the spell clock between bosses) are not seen.
            return Visible<UnityEngine.UI.Text>(t => t.enabled && t.color.a > 0, t => Marked(t.text, t))
                .Concat(Visible<TMPro.TMP_Text>(t => t.enabled && t.color.a > 0, t => Marked(t.text, t)))
                .InScreenOrder().Where(t => !string.IsNullOrEmpty(t)).ToList();
        }

        /// <summary> The text of a menu item that the game has made unselectable (greyed out in Unity) is marked. </summary>
        static string Marked(string text, Component c)
        {
            for (Transform t = c.transform; t != null && !string.IsNullOrEmpty(text); t = t.parent)
            {
                UnityEngine.UI.Selectable item = t.GetComponent<UnityEngine.UI.Selectable>();
                if (item != null)
                    return item.interactable ? text : text + " (unselectable)";
            }
            return text;
        }

        public static List<string> Sprites()
        {
            return Visible<SpriteRenderer>(r => r.enabled && r.sprite != null && r.color.a > 0 && OnScreen(r.transform),
                    r => string.Format("{0} ({1:0}, {2:0}){3}", r.sprite.name, r.transform.position.x * 100, -r.transform.position.y * 100, Tint(r.color)))
                // UI images (the music room's tracks) sit on the canvas, whose units are pixels already.
                .Concat(Visible<UnityEngine.UI.Image>(i => i.enabled && i.sprite != null && i.color.a > 0,
                    i => string.Format("{0} ({1:0}, {2:0})", i.sprite.name, i.transform.position.x, -i.transform.position.y)))
                .InScreenOrder().ToList();
        }

        /// <summary>
        /// Within the 640 x 480 window (world units are 100 pixels), and neither shrunk to nothing nor
        /// turned edge-on (its face shows less than a hundredth of its area).
        /// </summary>
        static bool OnScreen(Transform t)
        {
            Vector3 p = t.position, s = t.lossyScale;
            Vector3 right = t.rotation * new Vector3(s.x, 0, 0), up = t.rotation * new Vector3(0, s.y, 0);
            return Math.Abs(p.x) <= 3.2f && Math.Abs(p.y) <= 2.4f && Math.Abs(right.x * up.y - right.y * up.x) >= 0.01f;
        }

        /// <summary> A sprite tinted other than white (GridBar's unlit cells) shows its colour. </summary>
        static string Tint(Color c)
        {
            return c.r == 1 && c.g == 1 && c.b == 1 ? "" : string.Format(" #{0:X2}{1:X2}{2:X2}", (int)(c.r * 255), (int)(c.g * 255), (int)(c.b * 255));
        }

        static IEnumerable<Tuple<Vector2, string>> Visible<T>(Func<T, bool> shown, Func<T, string> describe) where T : Component
        {
            return Engine.Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<T>()).Where(shown)
                .Select(c => Tuple.Create((Vector2)c.transform.position, describe(c)));
        }

        /// <summary> Top to bottom, then left to right. </summary>
        static IEnumerable<string> InScreenOrder(this IEnumerable<Tuple<Vector2, string>> items)
        {
            return items.OrderByDescending(p => Math.Round(p.Item1.y, 2)).ThenBy(p => p.Item1.x).Select(p => p.Item2);
        }

        public static string Describe()
        {
            var lines = new List<string> { "== scene " + SceneManager.GetActiveScene().name };
            lines.AddRange(Texts().Select(t => "text   " + t.Replace("\n", " / ")));
            lines.AddRange(Sprites().Select(s => "sprite " + s));
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }
    }
}
