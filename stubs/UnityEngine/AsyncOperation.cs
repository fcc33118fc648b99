// Stand-in for the Unity engine (UnityEngine): AsyncOperation, a yieldable operation that a coroutine waits on until isDone.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        volatile bool m_done;

        internal AsyncOperation() { }
        internal AsyncOperation(bool done) { m_done = done; }

        public bool isDone => m_done;
        public float progress => m_done ? 1f : 0f;

        internal void Complete() => m_done = true;
    }
}
