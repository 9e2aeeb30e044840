using UnityEngine;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// Plays audio keys through the AudioSource on its object. A player made for a single sound
    /// removes its object when the sound has ended.
    /// </summary>
    public class AudioPlayer : MonoBehaviour
    {
        private AudioSource source;
        private bool destroyWhenDone;

        public bool IsPlaying
        {
            get { return source != null && source.isPlaying; }
        }

        /// <summary>
        /// A player on a new child of parent that plays the key and then goes away.
        /// </summary>
        public static AudioPlayer Create(AudioKey key, Transform parent)
        {
            var playerObject = new GameObject(key.name);
            playerObject.transform.SetParent(parent, false);
            AudioPlayer player = playerObject.AddComponent<AudioPlayer>();
            player.destroyWhenDone = true;
            player.Play(key);
            return player;
        }

        public void Play(AudioKey key)
        {
            if (source == null)
            {
                source = GetComponent<AudioSource>();
                if (source == null)
                {
                    source = gameObject.AddComponent<AudioSource>();
                }
            }
            source.clip = key.GetClip();
            source.loop = key.Loop;
            source.Play();
        }

        public void Stop()
        {
            if (source != null)
            {
                source.Stop();
            }
        }

        private void Update()
        {
            if (destroyWhenDone && !IsPlaying)
            {
                Destroy(gameObject);
            }
        }
    }
}
