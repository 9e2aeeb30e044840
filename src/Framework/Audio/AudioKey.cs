using UnityEngine;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// A sound of the game: one of its clips, picked at random, played once or looped.
    /// </summary>
    public class AudioKey : ScriptableObject
    {
        [SerializeField]
        private AudioClip[] clips;

        [SerializeField]
        private bool loop;

        public bool Loop
        {
            get { return loop; }
        }

        public AudioClip GetClip()
        {
            return clips == null || clips.Length == 0 ? null : clips[Random.Range(0, clips.Length)];
        }
    }
}
