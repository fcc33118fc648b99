// Stand-in for the Unity engine (UnityEngine): legacy Animation component, its states, clips and curves — states hold their settings, play time follows Time.time, no pose is sampled.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class AnimationState : TrackedReference
    {
        internal readonly Animation m_owner;
        internal bool m_playing;
        internal float m_startTime;
        private float m_time;
        private readonly List<Transform> m_mixingTransforms = new List<Transform>();

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            m_owner = owner;
            this.clip = clip;
            this.name = name;
            wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }

        public AnimationClip clip { get; }
        public string name { get; set; }
        /// <summary>Playing or not; disabling pauses the time, enabling resumes it (as in Unity).</summary>
        public bool enabled
        {
            get => m_playing;
            set
            {
                if (value == m_playing) return;
                if (value) m_startTime = Time.time;
                else m_time = time;
                m_playing = value;
            }
        }
        public float weight { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length => clip != null ? clip.length : 0f;

        /// <summary>Play time: held while stopped, advancing with Time.time (scaled by speed) while playing.</summary>
        public float time
        {
            get => m_playing ? m_time + (Time.time - m_startTime) * speed : m_time;
            set { m_time = value; m_startTime = Time.time; }
        }

        public void AddMixingTransform(Transform mix) => AddMixingTransform(mix, true);

        public void AddMixingTransform(Transform mix, bool recursive)
        {
            if (!m_mixingTransforms.Contains(mix)) m_mixingTransforms.Add(mix);
        }

        internal void Start()
        {
            m_playing = true;
            weight = 1f;
            m_time = 0f;
            m_startTime = Time.time;
        }

        internal void Halt()
        {
            m_playing = false;
            m_time = 0f;
        }

        /// <summary>A state playing once stops when its clip has run through; looping ones run until stopped.</summary>
        internal bool IsRunning
        {
            get
            {
                if (!m_playing) return false;
                WrapMode mode = wrapMode == WrapMode.Default ? m_owner.wrapMode : wrapMode;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
                float t = time;
                return speed >= 0f ? t < length : t > 0f;
            }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> m_stateList = new List<AnimationState>();
        private Queue<string> m_queuedList = new Queue<string>();
        private int m_listsOf;  // instance id the lists belong to; differs in a copy made by Instantiate

        public Animation()
        {
            m_listsOf = GetInstanceID();
        }

        /// <summary>States of this component; a copy made by Instantiate gets its own states (same clips, stopped).</summary>
        private List<AnimationState> m_states
        {
            get
            {
                if (m_listsOf != GetInstanceID())
                {
                    var own = new List<AnimationState>();
                    foreach (var s in m_stateList)
                        own.Add(new AnimationState(this, s.clip, s.name)
                        {
                            speed = s.speed, layer = s.layer, wrapMode = s.wrapMode, blendMode = s.blendMode, weight = s.weight
                        });
                    m_stateList = own;
                    m_queuedList = new Queue<string>();
                    m_listsOf = GetInstanceID();
                }
                return m_stateList;
            }
        }

        private Queue<string> m_queued
        {
            get
            {
                _ = m_states;
                return m_queuedList;
            }
        }

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }

        /// <summary>The state of that name. The art is blank here, so a name with no clip yet gets an empty clip of that name
        /// (length 0) instead of Unity's null — the real prefabs carry those clips.</summary>
        public AnimationState this[string name]
        {
            get
            {
                if (name == null) return null;
                foreach (var s in m_states) if (s.name == name) return s;
                var state = new AnimationState(this, new AnimationClip { name = name }, name);
                m_states.Add(state);
                return state;
            }
        }

        public bool isPlaying
        {
            get
            {
                StartQueued();
                return AnyRunning();
            }
        }

        private bool AnyRunning()
        {
            foreach (var s in m_states) if (s.IsRunning) return true;
            return false;
        }

        /// <summary>Starts the next queued state once nothing else runs (checked when asked, there is no frame hook).</summary>
        private void StartQueued()
        {
            while (m_queued.Count > 0 && !AnyRunning()) Play(m_queued.Dequeue());
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_states.Add(new AnimationState(this, clip, newName));
        }

        public AnimationClip GetClip(string name) => this[name]?.clip;

        public void RemoveClip(AnimationClip clip) => m_states.RemoveAll(s => s.clip == clip);

        public void RemoveClip(string clipName) => m_states.RemoveAll(s => s.name == clipName);

        /// <summary>Plays the default clip (the state holding <see cref="clip"/>).</summary>
        public bool Play() => Play(PlayMode.StopSameLayer);

        public bool Play(PlayMode mode)
        {
            if (clip == null) return false;
            foreach (var s in m_states)
                if (s.clip == clip) return Play(s.name, mode);
            AddClip(clip, clip.name);
            return Play(clip.name, mode);
        }

        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);

        public bool Play(string animation, PlayMode mode)
        {
            var state = this[animation];
            if (state == null) return false;
            foreach (var s in m_states)
                if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) s.Halt();
            if (!state.IsRunning) state.Start();  // a state already playing is not rewound (as in Unity)
            return true;
        }

        /// <summary>Plays the state once the ones playing now have finished (at once if nothing plays).</summary>
        public AnimationState PlayQueued(string animation)
        {
            var state = this[animation];
            if (state == null) return null;
            if (!AnyRunning()) Play(animation);
            else m_queued.Enqueue(animation);
            return state;
        }

        public void Stop()
        {
            foreach (var s in m_states) s.Halt();
            m_queued.Clear();
        }

        public void Stop(string name)
        {
            foreach (var s in m_states) if (s.name == name) s.Halt();
        }

        /// <summary>Applies the current pose in Unity; there is no pose here.</summary>
        public void Sample() { }

        public IEnumerator GetEnumerator() => m_states.ToArray().GetEnumerator();
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = 0f;
            outTangent = 0f;
        }

        public float time { get; set; }
        public float value { get; set; }
        internal float inTangent;   // Unity's (time, value) keys have flat tangents
        internal float outTangent;
    }

    public class AnimationCurve
    {
        private Keyframe[] m_keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public Keyframe[] keys
        {
            get => (Keyframe[])m_keys.Clone();
            set
            {
                m_keys = value != null ? (Keyframe[])value.Clone() : new Keyframe[0];
                Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        /// <summary>Hermite interpolation between keys using their tangents; clamped outside the key range.</summary>
        public float Evaluate(float time)
        {
            if (m_keys.Length == 0) return 0f;
            if (time <= m_keys[0].time) return m_keys[0].value;
            var last = m_keys[m_keys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 0;
            while (i < m_keys.Length - 2 && time > m_keys[i + 1].time) i++;
            Keyframe k0 = m_keys[i], k1 = m_keys[i + 1];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            float s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
            float h00 = 2f * s3 - 3f * s2 + 1f, h10 = s3 - 2f * s2 + s, h01 = -2f * s3 + 3f * s2, h11 = s3 - s2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }
    }
}
