/*
 * Runs the pooping tutorial. Urgency is set to 0, and every tap's progress value is forwarded to
 * analytics. Once urgency reaches 0.99, dirt is lowered and the minimum XP progress is set to
 * 0.6f. Navigation uses the same 0.99 threshold, and OnWindowHide removes the tap handler and
 * marks the tutorial complete.
 */
using System.Collections;
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{

    public class PoopingTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.Pooping;

        protected override IEnumerator PlayEnumerator()
        {
            PoopingSitWcEvent.Send();
            StatType.Urgency.SetValue(0f);
            Events.Game.Activities.Pooping.OnTap += OnPoopingTap;

            // The 0.99 threshold matches CanPerformNavigation, so leaving becomes possible at the
            // same point this wait ends.
            while (StatType.Urgency.Value < 0.99f)
            {
                yield return null;
            }

            yield return DirtyUtility.DecreaseDirty(0f, 2f);
            PlayerData.Instance.SetMinLevelXPProgress(0.6f);
        }

        /// <summary>
        /// Passes the tap's progress value through to the analytics event unchanged.
        /// </summary>
        private static void OnPoopingTap(float progress)
        {
            PoopingTapWcEvent.Send(progress);
        }

        protected override void OnWindowHide()
        {
            Events.Game.Activities.Pooping.OnTap -= OnPoopingTap;
            TutorialID.SetComplete();
        }

        protected override bool CanPerformNavigation(WindowID windowID)
        {
            // Back to the bathroom only, once the player has tapped urgency full.
            return StatType.Urgency.Value >= 0.99f && windowID == WindowID.RoomWindowIDs.BathRoom;
        }
    }

}
