// Stands in for the Unity engine's Coroutine: an IEnumerator the player loop steps, waiting on what it yields.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Seconds, EndOfFrame, Routine }

        internal readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal Wait m_Wait;
        internal int m_Frame;
        internal float m_Until;
        internal Coroutine m_Routine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal bool Ready()
        {
            switch (m_Wait)
            {
                case Wait.Frame: return Time.frameCount > m_Frame;
                case Wait.Seconds: return Time.time >= m_Until;
                case Wait.Routine: return m_Routine.m_Done;
                default: return false;
            }
        }

        internal void Step()
        {
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    m_Done = true;
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) m_Done = true;
                    continue;
                }
                m_Frame = Time.frameCount;
                switch (top.Current)
                {
                    case IEnumerator nested:
                        m_Stack.Push(nested);
                        continue;
                    case Coroutine other:
                        m_Wait = Wait.Routine;
                        m_Routine = other;
                        break;
                    case WaitForSeconds w:
                        m_Wait = Wait.Seconds;
                        m_Until = Time.time + w.m_Seconds;
                        break;
                    case WaitForEndOfFrame _:
                        m_Wait = Wait.EndOfFrame;
                        break;
                    // Anything else, an AsyncOperation or CustomYieldInstruction included, waits
                    // one frame here, while Unity waits for those until they finish.
                    default:
                        m_Wait = Wait.Frame;
                        break;
                }
                return;
            }
        }
    }
}
