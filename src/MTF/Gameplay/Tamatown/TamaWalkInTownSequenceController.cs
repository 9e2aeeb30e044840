using Pelsara.MTF.Timelines;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Tamatown
{
    /// <summary>
    /// A town pet's walk or idle loop.
    /// </summary>
    public class TamaWalkInTownSequenceController : SequenceController<GameObject>
    {
        public override void Setup(GameObject tamagotchiGO)
        {
            GetBindersByType<TamagotchiInSequence>()[0].Setup(tamagotchiGO);
        }

        /// <summary>
        /// Starts somewhere inside the timeline, so idle pets side by side do not move in step.
        /// </summary>
        public void PlayAtRandomStartTime()
        {
            Play();
            PlayableDirector.time = Random.Range(0f, (float)PlayableDirector.duration);
        }
    }
}
