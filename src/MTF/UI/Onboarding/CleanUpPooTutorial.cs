/*
 * Teaches the player to clean up a dropping. The coroutine sets urgency to 0, makes the dropping
 * with the serialized droppingId visible and points the hand at that dropping's location. It polls
 * each frame until the dropping is no longer visible, then points at the toilet button and shows a
 * reminder bubble. OnWindowHide sends an analytics event and marks the tutorial complete.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Activities.Pooping;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.Activities.Pooping;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class CleanUpPooTutorial : TutorialBehaviour
    {
        /// <summary>
        /// The same ID is used to show the dropping, to look up its location and to poll its
        /// visibility, so both the droppings and DroppingLocations must know it.
        /// </summary>
        [SerializeField]
        private int droppingId;

        protected override TutorialID TutorialID => TutorialID.CleanUpPoo;

        protected override IEnumerator PlayEnumerator()
        {
            StatType.Urgency.SetValue(0f);
            Singleton<ActiveTamagotchi>.Instance.Droppings.SetDroppingVisible(droppingId);

            yield return new WaitForSeconds(1);

            CleanUpPooBathroomEvent.Send();
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingCleanUpPoo);
            var droppingLocation = SingletonBehaviour<DroppingLocations>.Instance.GetDroppingLocation(droppingId);
            HandOverlay.Instance.PointAt(droppingLocation.transform, HandAnimation.Click, targetOffsetX: 0, targetOffsetY: 0);

            // wait for the dropping to be cleaned up
            while (Singleton<ActiveTamagotchi>.Instance.Droppings.IsDroppingVisible(droppingId))
                yield return null;

            CleanUpPooCollectPooEvent.Send();
            // The toilet button is found as a child component of the pooping area, and the hand is
            // given a Y offset of 200.
            HandOverlay.Instance.PointAt(SingletonBehaviour<PoopingArea>.Instance.GetComponentInChildren<ToiletButton>(), HandAnimation.Click, targetOffsetY: 200f);
            CleanUpPooUrgency2Event.Send();
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingCleanUpPooStillNeedToGo);
        }

        protected override void OnWindowHide()
        {
            PoopingClickWcEvent.Send();
            TutorialID.SetComplete();
        }

        /// <summary>
        /// Only the Toilet window ID is allowed as a navigation target.
        /// </summary>
        protected override bool CanPerformNavigation(WindowID windowID) => windowID == WindowID.Toilet;
    }
}
