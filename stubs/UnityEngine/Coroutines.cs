// Stand-in for the Unity engine (UnityEngine): runs coroutines frame by frame for the PlayerLoop (yield null/0 = next frame, WaitForSeconds, WaitForFixedUpdate, nested Coroutine, WWW/AsyncOperation until done).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        internal enum Wait { NextFrame, Seconds, Fixed, Child, UntilDone }

        static readonly List<Coroutine> s_active = new List<Coroutine>();
        internal static int s_fixedStep;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("Coroutine couldn't be started: the routine is null."); return null; }
            if (owner.m_destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            s_active.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            if (c.m_done) return;
            bool more;
            try { more = c.m_routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e, c.m_owner); more = false; }
            if (c.m_done) return;                 // stopped while running
            if (!more) { End(new[] { c }); return; }
            SetWait(c, c.m_routine.Current);
        }

        static void SetWait(Coroutine c, object y)
        {
            c.m_yieldFrame = Time.frameCount;
            c.m_yieldFixedStep = s_fixedStep;
            c.m_yielded = y;
            if (y is IEnumerator nested && !(y is Coroutine))
                y = Start(c.m_owner, nested, null);
            switch (y)
            {
                case Coroutine child when !child.m_done:
                    c.m_wait = Wait.Child;
                    child.m_waiters.Add(c);
                    break;
                case WaitForSeconds w:
                    c.m_wait = Wait.Seconds;
                    c.m_resumeTime = Time.time + w.m_Seconds;
                    break;
                case WaitForFixedUpdate _:
                    c.m_wait = Wait.Fixed;
                    break;
                case WWW _:
                case AsyncOperation _:
                    c.m_wait = Wait.UntilDone;
                    break;
                default:
                    c.m_wait = Wait.NextFrame;
                    break;
            }
        }

        /// <summary>Marks the coroutines ended and resumes those that waited on them (the waiter goes on in the same frame).</summary>
        static void End(IList<Coroutine> ended)
        {
            foreach (var c in ended) { c.m_done = true; s_active.Remove(c); }
            foreach (var c in ended)
            {
                var waiters = c.m_waiters.ToArray();
                c.m_waiters.Clear();
                foreach (var w in waiters) Advance(w);
            }
        }

        static bool Due(Coroutine c)
        {
            if (c.m_done || c.m_yieldFrame >= Time.frameCount) return false;
            switch (c.m_wait)
            {
                case Wait.NextFrame: return true;
                case Wait.Seconds: return Time.time >= c.m_resumeTime;
                case Wait.UntilDone:
                    return c.m_yielded is WWW www ? www.isDone : ((AsyncOperation)c.m_yielded).isDone;
                default: return false;
            }
        }

        /// <summary>After Update: resume what waits for the next frame, for time, or for a WWW/AsyncOperation.</summary>
        internal static void ResumeFrame()
        {
            foreach (var c in s_active.ToArray())
                if (Due(c)) Advance(c);
        }

        /// <summary>After each FixedUpdate step: resume what yielded WaitForFixedUpdate before it.</summary>
        internal static void ResumeFixed()
        {
            foreach (var c in s_active.ToArray())
                if (!c.m_done && c.m_wait == Wait.Fixed && c.m_yieldFixedStep < s_fixedStep) Advance(c);
        }

        internal static void Stop(Coroutine c)
        {
            if (c != null && !c.m_done) End(new[] { c });
        }

        internal static void Stop(MonoBehaviour owner, string methodName) =>
            End(s_active.FindAll(c => c.m_owner == (object)owner && c.m_methodName == methodName));

        internal static void StopAll(MonoBehaviour owner)
        {
            var mine = s_active.FindAll(c => c.m_owner == (object)owner);
            if (mine.Count > 0) End(mine);
        }
    }
}
