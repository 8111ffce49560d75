// Stand-in for Unity's Animator and Animation (Unity can't run here): parameters and the requested
// state are kept and read back; no animation is evaluated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        private Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        private string m_StateName = string.Empty;
        private int m_Layer;
        private float m_FixedTime;

        public void SetBool(string name, bool value) => m_Bools[name] = value;

        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }

        public void SetInteger(string name, int value) => m_Ints[name] = value;

        public int GetInteger(string name)
        {
            int value;
            return m_Ints.TryGetValue(name, out value) ? value : 0;
        }

        // A trigger is a bool parameter that a transition resets; with no state machine here it
        // stays set until ResetTrigger.
        public void SetTrigger(string name) => m_Bools[name] = true;

        public void ResetTrigger(string name) => m_Bools[name] = false;

        // Jumps to a state at a time in seconds; an empty name keeps the current state.
        public void PlayInFixedTime(string stateName, int layer, float fixedTime)
        {
            if (!string.IsNullOrEmpty(stateName))
            {
                m_StateName = stateName;
            }
            m_Layer = layer;
            m_FixedTime = fixedTime;
        }
    }

    // Only referenced as a field type by the game.
    public class Animation : Behaviour
    {
    }
}
