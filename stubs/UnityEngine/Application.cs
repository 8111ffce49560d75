// Stand-in for Unity's Application, Screen, Cursor, QualitySettings, SleepTimeout and
// ScreenCapture (Unity can't run here): settings are kept and read back, nothing is shown.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// The game's data folder, as in the Editor: Assets under the project folder, which the
        /// working directory stands for (the host runs in the game's folder); not the folder itself.
        /// </summary>
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Assets");

        /// <summary>Sets Engine.QuitRequested; the host stops running frames.</summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }

        internal static void Reset()
        {
            targetFrameRate = -1;
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public class Screen
    {
        public static int width { get; private set; } = 1920;

        public static int height { get; private set; } = 1080;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }

        internal static void Reset()
        {
            width = 1920;
            height = 1080;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public class Cursor
    {
        public static CursorLockMode lockState { get; set; }

        public static bool visible { get; set; } = true;

        internal static void Reset()
        {
            lockState = CursorLockMode.None;
            visible = true;
        }
    }

    public sealed class QualitySettings
    {
        private static int s_Level = DefaultLevel;

        // The last of Unity's six default levels, the standalone default.
        private const int DefaultLevel = 5;

        public static int vSyncCount { get; set; } = 1;

        public static int GetQualityLevel()
        {
            return s_Level;
        }

        public static void SetQualityLevel(int index)
        {
            s_Level = index;
        }

        internal static void Reset()
        {
            s_Level = DefaultLevel;
            vSyncCount = 1;
        }
    }

    public class ScreenCapture
    {
        private static readonly List<string> s_Pending = new List<string>();

        /// <summary>
        /// Writes a blank PNG of Screen.width x Screen.height at the path (relative to the working
        /// directory) at the end of the frame, as Unity writes it after rendering.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            s_Pending.Add(filename);
            if (!Engine.InFrame)
                WritePending();
        }

        internal static void WritePending()
        {
            if (s_Pending.Count == 0)
                return;
            var files = s_Pending.ToArray();
            s_Pending.Clear();
            foreach (var file in files)
            {
                try
                {
                    using (var bmp = new System.Drawing.Bitmap(Screen.width, Screen.height))
                        bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Failed to store screen shot (" + file + "): " + e.Message);
                }
            }
        }

        internal static void Reset()
        {
            s_Pending.Clear();
        }
    }
}
