/*
 * First step of the bathing tutorial. It sets fixed stat values, waits one second, sends
 * analytics, shows a speech bubble and points the hand at the bathing area's open-window button.
 * Only the Bathing window may be navigated to, and hiding this window sends the go-bath event. The
 * step does not mark the tutorial complete, and BathingTutorial uses the same TutorialID.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.Activities.Bathing;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.Onboarding;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class BathingStartTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.Bathing;

        protected override IEnumerator PlayEnumerator()
        {
            // The stats are set to fixed values, so the step starts from the same state whatever
            // the save holds.
            StatType.Urgency.SetValue(1f);
            StatType.Happiness.SetValue(1f);
            StatType.Sleepiness.SetValue(1f);
            StatType.Hunger.SetValue(1f);

            StatType.Dirty.SetValue(0);
            yield return new WaitForSeconds(1);

            BathingDirtyEvent.Send();
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingBathingLetTakeBath, true);

            // The target is the OpenWindowOnClick found among the children of the BathingArea
            // singleton.
            SingletonBehaviour<HandOverlay>.Instance.PointAt(SingletonBehaviour<BathingArea>.Instance.GetComponentInChildren<Framework.UserInterface.Utilities.OpenWindowOnClick>(),
                HandAnimation.Click, 0, 0);
        }

        protected override void OnWindowHide()
        {
            BathingGoBathEvent.Send();
        }

        /// <summary>
        /// Any navigation other than to the Bathing window is refused.
        /// </summary>
        protected override bool CanPerformNavigation(Framework.UserInterface.WindowID windowID)
        {
            return windowID == Framework.UserInterface.WindowID.Bathing;
        }

    }
}
