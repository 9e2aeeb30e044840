/*
 * Opens the sleep introduction. All five stats are set to 1 and an all-clean bubble is shown until
 * tapped. Sleepiness is then set to 0 so the pet plays its sleepiness animation. One second after
 * that animation starts, the coroutine sends an event, shows the need-to-sleep bubble, reveals the
 * sleepiness button and points at it. Navigation is limited to the bedroom, and OnWindowHide sends
 * the go-to-room event and marks the tutorial complete.
 */
using System.Collections;
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.MainButtons;
using Pelsara.MTF.Onboarding;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{

    public class SleepingIntroTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.SleepingIntro;

        protected override IEnumerator PlayEnumerator()
        {
            // With every stat full, sleepiness is the only stat lowered by the step after the tap.
            StatType.Dirty.SetValue(1f);
            StatType.Urgency.SetValue(1f);
            StatType.Happiness.SetValue(1f);
            StatType.Sleepiness.SetValue(1f);
            StatType.Hunger.SetValue(1f);

            SpeechBubbleOverlay.Instance.Show(LocalizationKeys.OnboardingSleepingAllClean, true);

            yield return SpeechBubbleOverlay.Instance.WaitForTap();

            StatType.Sleepiness.SetValue(0f);
            SpeechBubbleOverlay.Instance.Hide();

            // Waiting for the TelegraphSleepiness state keeps the next bubble in step with the
            // animation.
            yield return ActiveTamagotchiVisual.Instance.Animator.WaitForStateStart(TamagotchiAnimatorStates
                .TelegraphSleepiness);

            yield return new WaitForSeconds(1f);

            SleepingIntroSleepyEvent.Send();
            SpeechBubbleOverlay.Instance.Show(LocalizationKeys.OnboardingSleepingNeedToSleep, false);

            yield return new WaitForSeconds(0.5f);
            // The half-second waits stagger the bubble, the button and the pointing hand.
            RoomWindowButtonGUIs buttons = MainButtonsWindow.Instance.RoomWindowButtonGUIs;
            buttons.ShowButton(StatType.Sleepiness);

            yield return new WaitForSeconds(0.5f);
            HandOverlay.Instance.PointAt(buttons.GetButtonTransform(StatType.Sleepiness), HandAnimation.Click, -180f, 100f);
        }

        protected override bool CanPerformNavigation(WindowID windowID)
        {
            // Only the bedroom can be opened while this tutorial runs.
            return windowID == WindowID.RoomWindowIDs.BedRoom;
        }

        protected override void OnWindowHide()
        {
            SleepingGoRoomEvent.Send();
            TutorialID.SetComplete();
        }
    }

}
