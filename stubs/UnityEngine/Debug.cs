// Stand-in for Unity's UnityEngine.Debug (Unity can't run here): every log goes to standard output.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Debug, there are no context overloads, LogFormat, Assert or DrawLine.
    /// </summary>
    public class Debug
    {
        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        public static void Log(object message)
        {
            Console.WriteLine(Text(message));
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + Text(message));
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }
}
