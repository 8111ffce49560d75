// Stand-in for Unity's UnityEngine.SceneManagement (Unity can't run here): scenes are builders
// registered by name by the host; loading one destroys every root not kept by DontDestroyOnLoad
// and runs the builder. Also AsyncOperation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal readonly string m_SceneName;
        internal readonly int m_Frame;
        private bool m_IsDone;

        internal AsyncOperation(string sceneName, int frame)
        {
            m_SceneName = sceneName;
            m_Frame = frame;
        }

        /// <summary>While false, the loaded scene waits and is not shown.</summary>
        public bool allowSceneActivation { get; set; } = true;

        public bool isDone => m_IsDone;

        internal void Complete()
        {
            m_IsDone = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private readonly string m_Name;

        internal Scene(string name)
        {
            m_Name = name;
        }

        public string name => m_Name;
    }

    public class SceneManager
    {
        private static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        private static readonly List<AsyncOperation> s_AsyncLoads = new List<AsyncOperation>();
        private static string s_PendingLoad;
        internal static string ActiveName;

        /// <summary>Registers the builder that creates the scene's objects (host API).</summary>
        public static void Register(string name, Action build)
        {
            s_Builders[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(ActiveName ?? "");
        }

        private static void Check(string sceneName)
        {
            if (sceneName == null || !s_Builders.ContainsKey(sceneName))
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings (no builder registered).");
        }

        /// <summary>Loads at the end of the current frame (at once when called outside a frame).</summary>
        public static void LoadScene(string sceneName)
        {
            Check(sceneName);
            if (Engine.InFrame)
                s_PendingLoad = sceneName;
            else
                Load(sceneName);
        }

        /// <summary>The scene is switched at the end of a later frame, once allowSceneActivation is true.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Check(sceneName);
            var op = new AsyncOperation(sceneName, Time.frameCount);
            s_AsyncLoads.Add(op);
            return op;
        }

        internal static void ProcessLoads()
        {
            if (s_PendingLoad != null)
            {
                var name = s_PendingLoad;
                s_PendingLoad = null;
                Load(name);
                return;
            }
            if (s_AsyncLoads.Count > 0)
            {
                var op = s_AsyncLoads[0];
                if (op.allowSceneActivation && op.m_Frame < Time.frameCount)
                {
                    s_AsyncLoads.RemoveAt(0);
                    Load(op.m_SceneName);
                    op.Complete();
                }
            }
        }

        private static void Load(string sceneName)
        {
            Engine.UnloadScene();
            ActiveName = sceneName;
            s_Builders[sceneName]();
            Engine.RaiseSceneLoaded(sceneName);
        }

        internal static void Reset()
        {
            s_Builders.Clear();
            s_AsyncLoads.Clear();
            s_PendingLoad = null;
            ActiveName = null;
        }
    }
}
