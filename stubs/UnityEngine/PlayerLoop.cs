// Stand-in for the Unity engine (UnityEngine): the player loop a host or a test drives frame by frame (Step), or runs until Application.Quit (Run).
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Runs one frame of <paramref name="deltaTime"/> seconds (unscaled):
        /// Start, FixedUpdate steps (+ WaitForFixedUpdate), Update, Invoke, coroutines, LateUpdate, end-of-frame destroys, scene change.</summary>
        public static void Step(float deltaTime)
        {
            Application.s_mainThread = System.Environment.CurrentManagedThreadId;
            Time.BeginFrame(deltaTime);
            Application.FlushOffThreadLogs();
            RunStarts();
            while (Time.NextFixedStep())
            {
                Time.s_inFixedStep = true;
                try { Broadcast("FixedUpdate"); }
                finally { Time.s_inFixedStep = false; }
                Coroutines.s_fixedStep++;
                Coroutines.ResumeFixed();
            }
            RunStarts();
            Broadcast("Update");
            Invokes.Run();
            Coroutines.ResumeFrame();
            Broadcast("LateUpdate");
            Runtime.ProcessDestroys();
            Input.EndFrame();
            Application.ProcessLevelLoad();
        }

        /// <summary>Steps frames in real time at <paramref name="framesPerSecond"/> until Application.Quit.</summary>
        public static void Run(float framesPerSecond = 30f)
        {
            var clock = Stopwatch.StartNew();
            double last = 0;
            while (!Application.s_quit)
            {
                double now = clock.Elapsed.TotalSeconds;
                Step((float)(now - last));
                last = now;
                double wait = 1.0 / framesPerSecond - (clock.Elapsed.TotalSeconds - now);
                if (wait > 0) Thread.Sleep(System.TimeSpan.FromSeconds(wait));
            }
        }

        static void RunStarts()
        {
            foreach (var mb in Runtime.Behaviours())
            {
                if (mb.m_started || !mb.m_enableState || mb.m_destroyed) continue;
                mb.m_started = true;
                var m = Messages.Find(mb.GetType(), "Start", 0);
                if (m == null) continue;
                var r = Messages.Invoke(mb, m, null);
                if (r is System.Collections.IEnumerator routine && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
                    mb.StartCoroutine(routine);
            }
        }

        static void Broadcast(string message)
        {
            foreach (var mb in Runtime.Behaviours())
                if (mb.m_started && mb.m_enableState && !mb.m_destroyed) Messages.Call(mb, message);
        }
    }
}
