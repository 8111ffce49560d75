using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Tests.Jobs
{
    /// <summary> What a player does and sees, for the scenarios (they run inside Game.Play). </summary>
    static class Play
    {
        /// <summary> Presses a key for one frame, then lets the game run a few frames. </summary>
        public static void Press(this Run run, KeyCode key, int after = 3)
        {
            run.Keys.Hold(run.Frame + 1, run.Frame + 1, key);
            run.Frames(1 + after);
        }

        /// <summary> In a Touhou stage: Pause, Save Replay, slot 01, the name "A"; Return saves it. </summary>
        public static void SaveReplay(this Run run)
        {
            run.Press(KeyCode.Escape, 10);
            run.Press(KeyCode.DownArrow);
            run.Press(KeyCode.Z, 30);
            run.Press(KeyCode.Z, 30);
            run.Press(KeyCode.UpArrow);
            run.Press(KeyCode.Return, 30);
        }

        public static string Selected()
        {
            GameObject selected = EventSystem.current == null ? null : EventSystem.current.currentSelectedGameObject;
            return selected == null ? null : selected.name;
        }

        public static string Screen()
        {
            return string.Join("|", View.Texts().Concat(View.Sprites()));
        }

        public static bool Has<T>() where T : Object
        {
            return Object.FindObjectsOfType<T>().Length > 0;
        }
    }
}
