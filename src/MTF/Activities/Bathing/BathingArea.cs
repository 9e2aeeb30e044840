using Pelsara.MTF.General;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Activities.Bathing
{
    /// <summary>
    /// The bathtub in the bathroom; tapping it (its OpenWindowOnClick child) opens the bathing
    /// window. It runs the bath: the player grabs the soap, rubs the pet in the tub (drags over
    /// it) until foamed, turns on the shower and rubs again until rinsed; then the pet is clean.
    /// </summary>
    public class BathingArea : SingletonBehaviour<BathingArea>, IDragHandler
    {
        private enum Step
        {
            Idle,
            Foaming,
            ReadyToRinse,
            Rinsing
        }

        // Screen pixels of rubbing that fully foam (or rinse) the pet.
        [SerializeField] private float rubDistance = 2000f;

        private Step step;
        private float progress;

        public void GrabSoap()
        {
            if (step != Step.Idle || !ActivityID.Bathing.CheckIfCanPerform())
            {
                return;
            }
            step = Step.Foaming;
            progress = 0f;
            Events.Game.Activities.Bathing.OnGrabSoap.Dispatch();
        }

        public void TurnOnShower()
        {
            if (step != Step.ReadyToRinse)
            {
                return;
            }
            step = Step.Rinsing;
            progress = 0f;
        }

        void IDragHandler.OnDrag(PointerEventData eventData)
        {
            if (step != Step.Foaming && step != Step.Rinsing)
            {
                return;
            }
            progress = Mathf.Min(1f, progress + eventData.delta.magnitude / rubDistance);
            if (step == Step.Foaming)
            {
                Events.Game.Activities.Bathing.OnFoaming.Dispatch(progress);
                if (progress >= 1f)
                {
                    step = Step.ReadyToRinse;
                    Events.Game.Activities.Bathing.OnReadyToRinse.Dispatch();
                }
            }
            else
            {
                Events.Game.Activities.Bathing.OnRinsing.Dispatch(progress);
                if (progress >= 1f)
                {
                    step = Step.Idle;
                    ActivityID.Bathing.Perform(1f);
                    Events.Game.Activities.Bathing.OnClean.Dispatch();
                }
            }
        }
    }
}
