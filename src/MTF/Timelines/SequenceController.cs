using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

namespace Pelsara.MTF.Timelines
{
    /// <summary>
    /// A timeline sequence prefab: its director plays the timeline, and the binders in its hierarchy
    /// bind what the timeline animates (pets, cameras) before it plays.
    /// </summary>
    [RequireComponent(typeof(PlayableDirector))]
    public abstract class SequenceController : MonoBehaviour
    {
        private PlayableDirector playableDirector;
        private List<ISequenceBinder> binders;

        public PlayableDirector PlayableDirector
        {
            get
            {
                if (playableDirector == null)
                {
                    playableDirector = GetComponent<PlayableDirector>();
                }
                return playableDirector;
            }
        }

        /// <summary>
        /// Every binder in the sequence's hierarchy, inactive ones too, in hierarchy order.
        /// </summary>
        public IList<ISequenceBinder> Binders
        {
            get
            {
                if (binders == null)
                {
                    binders = new List<ISequenceBinder>(GetComponentsInChildren<ISequenceBinder>(true));
                }
                return binders;
            }
        }

        /// <summary>
        /// The timeline's current time in seconds; it goes back to the start when a looping
        /// timeline wraps.
        /// </summary>
        public float Time
        {
            get { return (float)PlayableDirector.time; }
        }

        /// <summary>
        /// Whether the editor test also previews the pet binders with their own test pets.
        /// </summary>
        protected virtual bool UseTamagotchiBindersInEditor
        {
            get { return true; }
        }

        public IList<T> GetBindersByType<T>() where T : ISequenceBinder
        {
            List<T> result = new List<T>();
            for (int i = 0; i < Binders.Count; i++)
            {
                if (Binders[i] is T)
                {
                    result.Add((T)Binders[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Editor preview of the sequence with its test bindings.
        /// </summary>
        [ContextMenu("Test")]
        private void Test()
        {
            for (int i = 0; i < Binders.Count; i++)
            {
                if (Binders[i] is TamagotchiInSequence && !UseTamagotchiBindersInEditor)
                {
                    continue;
                }
                Binders[i].TestInEditor();
            }
            TestInternal();
        }

        protected virtual void TestInternal()
        {
        }

        public void Play()
        {
            for (int i = 0; i < Binders.Count; i++)
            {
                Binders[i].PreparePlay();
            }
            PlayableDirector.Play();
        }

        public void Pause()
        {
            PlayableDirector.Pause();
        }

        public void Resume()
        {
            PlayableDirector.Resume();
        }

        /// <summary>
        /// Waits until the timeline has played to its end; a looping timeline never ends.
        /// </summary>
        public IEnumerator WaitFor()
        {
            return PlayableDirector.WaitFor(false);
        }

        /// <summary>
        /// Plays and waits for the end; stop rewinds the timeline there instead of leaving it on
        /// its last frame.
        /// </summary>
        public IEnumerator PlayAndWaitFor(bool stop)
        {
            Play();
            yield return PlayableDirector.WaitFor(stop);
        }

        /// <summary>
        /// Stops the timeline and removes every binding.
        /// </summary>
        public void Clear()
        {
            PlayableDirector.Stop();
            for (int i = 0; i < Binders.Count; i++)
            {
                Binders[i].ClearBinding();
            }
        }
    }
}
