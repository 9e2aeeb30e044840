using System;
using UnityEngine;

namespace Pelsara.Framework.Audio.Library
{
    /// <summary>
    /// A serialized reference to an audio key; an unassigned one plays nothing.
    /// </summary>
    [Serializable]
    public class AudioKeyReference
    {
        [SerializeField]
        private AudioKey audioKey;

        /// <summary>
        /// Plays on a new player under parent, or under owner when parent is null; the sound ends
        /// with the owner. Returns null when no key is assigned.
        /// </summary>
        public AudioPlayer Play(MonoBehaviour owner, Transform parent = null)
        {
            if (audioKey == null)
            {
                return null;
            }
            return AudioPlayer.Create(audioKey, parent != null ? parent : owner.transform);
        }

        /// <summary>
        /// Plays on the given player.
        /// </summary>
        public AudioPlayer Play(AudioPlayer player, MonoBehaviour owner)
        {
            if (audioKey != null)
            {
                player.Play(audioKey);
            }
            return player;
        }

        public static explicit operator AudioKey(AudioKeyReference reference)
        {
            return reference == null ? null : reference.audioKey;
        }
    }
}
