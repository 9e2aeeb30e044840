/*
 * Second step of the bathing tutorial. It subscribes to five bathing events. Four of them are
 * forwarded to analytics, and OnClean sets the flag that allows navigation back to the bath room.
 * Hiding the window unsubscribes all five, sets the player's minimum level XP progress and
 * completes the Bathing tutorial.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.Activities.Bathing;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class BathingTutorial : TutorialBehaviour
    {
        /// <summary>
        /// Only OnClean sets this flag, and nothing clears it.
        /// </summary>
        private bool isClean;

        protected override TutorialID TutorialID => TutorialID.Bathing;

        protected override IEnumerator PlayEnumerator()
        {
            // Every subscription here has a matching removal in OnWindowHide. The two lists must
            // stay matched, or handlers pile up when the step is played again.
            Events.Game.Activities.Bathing.OnClean += OnClean;
            Events.Game.Activities.Bathing.OnGrabSoap += OnGrabSoap;
            Events.Game.Activities.Bathing.OnFoaming += OnFoaming;
            Events.Game.Activities.Bathing.OnReadyToRinse += OnReadyToRinse;
            Events.Game.Activities.Bathing.OnRinsing += OnRinsing;

            BathingBathEvent.Send();
            StatType.Dirty.SetValue(0);
            // The rest of the step is driven by events, so the enumerator ends at once.
            yield break;
        }

        private void OnClean()
        {
            isClean = true;
        }

        /// <summary>
        /// Rinsing progress and foaming progress both report the same rub-face event.
        /// </summary>
        private static void OnRinsing(float progress)
        {
            BathingRubFaceEvent.Send(progress);
        }

        private static void OnReadyToRinse()
        {
            BathingShowerEvent.Send();
        }

        private static void OnFoaming(float progress)
        {
            BathingRubFaceEvent.Send(progress);
        }

        private static void OnGrabSoap()
        {
            BathingGrabSoapEvent.Send();
        }

        protected override bool CanPerformNavigation(Framework.UserInterface.WindowID windowID)
        {
            // The bath room may be navigated to only after OnClean has fired.
            return isClean && windowID == Framework.UserInterface.WindowID.RoomWindowIDs.BathRoom;
        }

        protected override void OnWindowHide()
        {
            Events.Game.Activities.Bathing.OnGrabSoap -= OnGrabSoap;
            Events.Game.Activities.Bathing.OnFoaming -= OnFoaming;
            Events.Game.Activities.Bathing.OnReadyToRinse -= OnReadyToRinse;
            Events.Game.Activities.Bathing.OnRinsing -= OnRinsing;

            Events.Game.Activities.Bathing.OnClean -= OnClean;

            Player.PlayerData.Instance.SetMinLevelXPProgress(0.8f);
            TutorialID.SetComplete();
        }
    }
}
