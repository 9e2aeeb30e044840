using UnityEngine;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// A sound placed in the scene: plays its audio key on the AudioSource of its object, at the
    /// pitch last set.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class AudioContext : MonoBehaviour
    {
        [SerializeField]
        private AudioKey audioKey;

        /// <summary>
        /// Picks a pitch up to range away from 1 for the next plays, so repeated sounds differ.
        /// </summary>
        public void SetRandomPitch(float range)
        {
            GetComponent<AudioSource>().pitch = 1f + Random.Range(-range, range);
        }

        public void Play()
        {
            if (audioKey == null)
            {
                return;
            }
            AudioSource source = GetComponent<AudioSource>();
            source.clip = audioKey.GetClip();
            source.loop = audioKey.Loop;
            source.Play();
        }
    }
}
