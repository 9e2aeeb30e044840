// Stand-in for UnityEngine.AnimationClip and the legacy Animation component with its AnimationState (timed by Time.time; nothing is posed).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }

        public bool isLooping => wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong;

        /// <summary>
        /// Empty here: Unity poses the GameObject as the clip stands at that time, while this stub
        /// leaves it unchanged.
        /// </summary>
        public void SampleAnimation(GameObject go, float time)
        {
        }
    }

    public class AnimationState
    {
        private float startTime;
        private float pausedTime;

        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public float weight = 1f;
        public WrapMode wrapMode;
        public bool enabled;

        // A state without a clip (missing art) lasts 1 second.
        public float length => clip != null ? clip.length : 1f;

        public float time
        {
            get { return enabled ? (Time.time - startTime) * speed : pausedTime; }
            set
            {
                pausedTime = value;
                startTime = Time.time - value / (speed == 0f ? 1f : speed);
            }
        }

        public float normalizedTime
        {
            get { return time / length; }
            set { time = value * length; }
        }

        internal bool Playing => enabled && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || time < length);

        internal void Start()
        {
            time = 0f;
            enabled = true;
        }

        internal void Stop()
        {
            pausedTime = 0f;
            enabled = false;
        }
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;

        // Unknown names get a state of their own, so a missing clip still plays for its default length.
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState state))
                {
                    states[name] = state = new AnimationState { name = name, clip = clip != null && clip.name == name ? clip : null, wrapMode = wrapMode };
                }
                return state;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState state in states.Values)
                {
                    if (state.Playing)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            this[newName].clip = clip;
        }

        /// <summary>
        /// Counts every state made so far, including those made only by looking a name up through
        /// the indexer.
        /// </summary>
        public int GetClipCount() => states.Count;

        public bool Play() => Play(clip != null ? clip.name : "");

        /// <summary>
        /// Always returns true, even for a name with no clip, where Unity returns false because the
        /// animation can't be played.
        /// </summary>
        public bool Play(string animation)
        {
            Stop();
            this[animation].Start();
            return true;
        }

        public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState state) && state.Playing;

        public void Stop()
        {
            foreach (AnimationState state in states.Values)
            {
                state.Stop();
            }
        }

        public void Stop(string name) => this[name].Stop();
    }
}
