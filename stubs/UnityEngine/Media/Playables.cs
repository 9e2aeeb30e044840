// Stand-in for UnityEngine.Playables (PlayableDirector and friends): a director's time runs with the frame loop until its asset's duration.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Playables
{
    public enum DirectorWrapMode
    {
        Hold = 0,
        Loop = 1,
        None = 2
    }

    public enum PlayState
    {
        Paused = 0,
        Playing = 1
    }

    public enum DirectorUpdateMode
    {
        DSPClock = 0,
        GameTime = 1,
        UnscaledGameTime = 2,
        Manual = 3
    }

    public struct PlayableBinding
    {
        public Object sourceObject { get; set; }
        public string streamName { get; set; }
        public Type outputTargetType { get; set; }
    }

    // Assets without content last 1 second.
    public class PlayableAsset : ScriptableObject
    {
        public virtual double duration => 1.0;

        public virtual IEnumerable<PlayableBinding> outputs => Enumerable.Empty<PlayableBinding>();
    }

    public struct PlayableGraph
    {
        private readonly PlayableDirector director;

        internal PlayableGraph(PlayableDirector director)
        {
            this.director = director;
        }

        public bool IsValid() => director != null && director.graphBuilt;

        /// <summary>
        /// Does nothing in this stub, whereas Unity's Evaluate advances and processes the graph.
        /// </summary>
        public void Evaluate(float deltaTime = 0f)
        {
        }
    }

    // Play starts the time at initialTime; each frame adds Time.deltaTime (unscaled for UnscaledGameTime, nothing for Manual).
    // At the duration: None stops (stopped fires), Loop wraps, Hold stays at the end while playing.
    // The default wrap mode is None, so directors of missing scene content end and fire stopped.
    public class PlayableDirector : Behaviour
    {
        private readonly Dictionary<Object, Object> bindings = new Dictionary<Object, Object>();
        internal bool graphBuilt;

        public PlayableAsset playableAsset { get; set; }
        public DirectorWrapMode extrapolationMode { get; set; } = DirectorWrapMode.None;
        public DirectorUpdateMode timeUpdateMode { get; set; } = DirectorUpdateMode.GameTime;
        public bool playOnAwake { get; set; } = true;
        public double time { get; set; }
        public double initialTime { get; set; }
        public PlayState state { get; private set; }

        public double duration => playableAsset != null ? playableAsset.duration : 1.0;

        public PlayableGraph playableGraph => new PlayableGraph(this);

        public event Action<PlayableDirector> played;
        public event Action<PlayableDirector> paused;
        public event Action<PlayableDirector> stopped;

        public void Play(PlayableAsset asset)
        {
            playableAsset = asset;
            Play();
        }

        public void Play(PlayableAsset asset, DirectorWrapMode mode)
        {
            extrapolationMode = mode;
            Play(asset);
        }

        public void Play()
        {
            if (!graphBuilt)
            {
                graphBuilt = true;
                time = initialTime;
            }
            if (state == PlayState.Playing)
            {
                return;
            }
            state = PlayState.Playing;
            MediaDriver.Ensure();
            MediaDriver.Directors.Add(this);
            played?.Invoke(this);
        }

        public void Pause()
        {
            if (state == PlayState.Playing)
            {
                state = PlayState.Paused;
                MediaDriver.Directors.Remove(this);
                paused?.Invoke(this);
            }
        }

        public void Resume() => Play();

        public void Stop()
        {
            bool wasBuilt = graphBuilt;
            state = PlayState.Paused;
            graphBuilt = false;
            MediaDriver.Directors.Remove(this);
            time = initialTime;
            if (wasBuilt)
            {
                stopped?.Invoke(this);
            }
        }

        /// <summary>
        /// Only marks the graph built, whereas Unity's Evaluate also applies the current time to
        /// the bound objects.
        /// </summary>
        public void Evaluate() => graphBuilt = true;

        public void RebuildGraph() => graphBuilt = true;

        public void SetGenericBinding(Object key, Object value)
        {
            // A binding to a missing track does nothing.
            if (key != null)
            {
                bindings[key] = value;
            }
        }

        public Object GetGenericBinding(Object key) => key != null && bindings.TryGetValue(key, out Object value) ? value : null;

        public void ClearGenericBinding(Object key) => bindings.Remove(key);

        internal void Tick()
        {
            if (this == null)
            {
                MediaDriver.Directors.Remove(this);
                return;
            }
            if (!isActiveAndEnabled || timeUpdateMode == DirectorUpdateMode.Manual)
            {
                return;
            }
            // DSPClock advances by Time.deltaTime like GameTime, whereas Unity follows the audio
            // clock for it.
            time += timeUpdateMode == DirectorUpdateMode.UnscaledGameTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (time < duration)
            {
                return;
            }
            switch (extrapolationMode)
            {
                case DirectorWrapMode.Loop: time = duration > 0 ? time % duration : 0; break;
                case DirectorWrapMode.Hold: time = duration; break;
                default: Stop(); break;
            }
        }
    }
}
