using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays the game the way the host does, each time in a new application domain, so that the
    /// game's static state starts anew as at a program start. The working directory is a scratch
    /// copy of the game's folder (its data), where the game writes its own files.
    /// </summary>
    public class Game : MarshalByRefObject
    {
        static readonly string Source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_Shooting"));

        /// <summary> A scratch copy of the game's folder, without its code. </summary>
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "shooting-" + Guid.NewGuid().ToString("N"));
            Copy(Source, dir);
            return dir;
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from).Where(f => !f.EndsWith(".csproj") && !f.EndsWith(".dat")))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string sub in Directory.GetDirectories(from).Where(d => !new[] { "src", "Host", "bin", "obj", "Replay", "ScreenShot" }.Contains(Path.GetFileName(d))))
                Copy(sub, Path.Combine(to, Path.GetFileName(sub)));
        }

        /// <summary> Runs the scenario (a lambda that captures nothing) in a fresh start of the game in dir. </summary>
        public static T Play<T>(string dir, Func<T> scenario)
        {
            AppDomain domain = AppDomain.CreateDomain("game", null, AppDomain.CurrentDomain.SetupInformation);
            string before = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = dir;
                Game game = (Game)domain.CreateInstanceAndUnwrap(typeof(Game).Assembly.FullName, typeof(Game).FullName);
                return (T)game.Invoke(scenario);
            }
            finally
            {
                Environment.CurrentDirectory = before;
                AppDomain.Unload(domain);
            }
        }

        public static T Play<T>(Func<T> scenario)
        {
            return Play(NewDir(), scenario);
        }

        public object Invoke(Delegate scenario)
        {
            return scenario.DynamicInvoke();
        }
    }
}
