// Stand-in for Unity's coroutine types (Unity can't run here): Coroutine, YieldInstruction,
// WaitForEndOfFrame. Engine steps the coroutines each frame.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal object m_Current;
        internal bool m_Done;
        internal int m_StepFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }

        // Runs the routine up to its next yield.
        internal void Step()
        {
            m_StepFrame = Time.frameCount;
            bool more;
            try
            {
                more = m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Engine.LogException(e);
                more = false;
            }
            if (!more)
            {
                m_Done = true;
                m_Current = null;
                m_Owner.m_Coroutines?.Remove(this);
                return;
            }
            m_Current = m_Routine.Current;
        }

        /// <summary>
        /// Only a Coroutine or AsyncOperation delays resuming; any other yielded value resumes on
        /// the next frame, unlike Unity's timed and fixed-step waits.
        /// </summary>
        internal bool IsWaitOver()
        {
            if (m_Current is Coroutine inner)
                return inner.m_Done;
            if (m_Current is AsyncOperation op)
                return op.isDone;
            return true;
        }
    }
}
