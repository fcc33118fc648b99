// Stand-in for the Unity engine (UnityEngine): the values a coroutine yields (YieldInstruction, Coroutine, WaitForSeconds, WaitForFixedUpdate).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal bool m_done;
        internal Coroutines.Wait m_wait;
        internal int m_yieldFrame;
        internal int m_yieldFixedStep;
        internal float m_resumeTime;
        internal object m_yielded;
        internal readonly List<Coroutine> m_waiters = new List<Coroutine>();

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
