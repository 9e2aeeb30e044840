/*
 * Singleton giving access to the bed animator and the nightstand instance of the sleeping area.
 */
namespace Pelsara.MTF.Activities.Sleeping
{
    using Pelsara.Framework.BetterCoroutines;
    using Pelsara.Framework.Services;
    using Pelsara.MTF.Audio;
    using Pelsara.MTF.Effects;
    using Pelsara.MTF.Feeding;
    using Pelsara.MTF.General;
    using Pelsara.MTF.Animations;
    using UnityEngine;

    public class SleepingArea : SingletonBehaviour<SleepingArea>
    {
        private const string BED_SEQUENCE_PARAMETER_NAME = "BedSequence";

        [SerializeField] private AnimatorSubPrefab bedSubPrefab;
        [SerializeField] private NightStandSubPrefab nightstandPrefab;

        public Nightstand NightStand
        {
            get { return nightstandPrefab.Instance; }
        }

        public void SetBedState(BedState bedState)
        {
            // The BedState value is passed as its integer, so the animator's conditions must match
            // the enum's numbering.
            bedSubPrefab.Instance.SetInteger(BED_SEQUENCE_PARAMETER_NAME, (int) bedState);
        }

        public void ResetState()
        {
            // Turning the bed object off and on again restarts it, which is how its state is
            // reset.
            bedSubPrefab.gameObject.SetActive(false);
            bedSubPrefab.gameObject.SetActive(true);            
        }
    }
}
