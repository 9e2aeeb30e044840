// Stand-in for UnityEngine audio (AudioSource, AudioClip, AudioListener) and UnityEngine.Audio mixers: silent, timed by Time.unscaledTime.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Settable here, and samples follow from it (1 s at 44100 Hz gives 44100); in Unity
        /// length, frequency and channels are read-only and come from the clip's data.
        /// </summary>
        public float length { get; set; } = 1f;
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 2;

        public int samples => (int)(length * frequency);
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    // A source plays its clip for clip.length / pitch seconds (forever when looping); nothing is heard.
    public class AudioSource : Behaviour
    {
        private bool playing;
        private bool paused;
        private float startTime;
        private float pausedAt;
        private float oneShotEnd;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public AudioMixerGroup outputAudioMixerGroup;

        private float Duration => clip == null ? 0f : clip.length / (pitch == 0f ? 1f : System.Math.Abs(pitch));

        public float time
        {
            get
            {
                float t = paused ? pausedAt : playing ? Time.unscaledTime - startTime : 0f;
                return loop && Duration > 0f ? t % Duration : System.Math.Min(t, Duration);
            }
            set
            {
                startTime = Time.unscaledTime - value;
                pausedAt = value;
            }
        }

        public bool isPlaying
        {
            get
            {
                if (paused)
                {
                    return false;
                }
                bool main = playing && clip != null && (loop || Time.unscaledTime - startTime < Duration);
                return main || Time.unscaledTime < oneShotEnd;
            }
        }

        public void Play()
        {
            playing = true;
            paused = false;
            startTime = Time.unscaledTime;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null)
            {
                oneShotEnd = System.Math.Max(oneShotEnd, Time.unscaledTime + clip.length);
            }
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            oneShotEnd = 0f;
        }

        public void Pause()
        {
            if (playing && !paused)
            {
                pausedAt = Time.unscaledTime - startTime;
                paused = true;
            }
        }

        public void UnPause()
        {
            if (paused)
            {
                paused = false;
                startTime = Time.unscaledTime - pausedAt;
            }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public AudioMixerGroup outputAudioMixerGroup;

        /// <summary>
        /// Any name is stored and true is returned; Unity's SetFloat returns false for a name that
        /// is not an exposed mixer parameter.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
    }
}
