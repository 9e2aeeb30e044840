/*
 * Teaches petting, then hands over to feeding. All stats are filled first, then happiness is set
 * to 0.5 so that rubbing the pet has room to raise it. The coroutine waits for happiness to pass
 * 0.55 and then 0.95, stops further petting, lowers dirt and sets hunger to 0 so the pet plays its
 * hunger animation. It finishes by pointing at the hunger button. OnWindowHide allows interaction
 * again and marks the tutorial complete, and navigation is limited to the dinner room.
 */
using System.Collections;
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.MainButtons;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{

    public class PettingTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.Petting;
        
        protected override IEnumerator PlayEnumerator()
        {
            ActiveTamagotchi.Instance.Stats.FillAll();
            yield return new WaitForSeconds(2f);

            PettingPetMeEvent.Send();
            SpeechBubbleOverlay.Instance.Show(LocalizationKeys.OnboardingPettingPetMe, true);

            // Starting at 0.5 means a gain of just over 0.05 passes the first check below and
            // about 0.45 more the second.
            StatType.Happiness.SetValue(0.5f);

            yield return new WaitForSeconds(1f);
            HandOverlay.Instance.PointAt(
                ActiveTamagotchiVisual.Instance,
                HandAnimation.Rub,
                0f,
                0f);

            // Crossing 0.55 counts as the player having started petting, which also reveals the
            // happiness button.
            while (StatType.Happiness.Value <= 0.55f)
            {
                yield return null;
            }

            PettingPettingEvent.Send();

            RoomWindowButtonGUIs buttons = MainButtonsWindow.Instance.RoomWindowButtonGUIs;
            buttons.ShowButton(StatType.Happiness);

            // Waits until happiness is nearly full before ending the petting step.
            while (StatType.Happiness.Value <= 0.95f)
            {
                yield return null;
            }

            PlayerData.Instance.SetMinLevelXPProgress(0.2f);
            // Blocks further petting; OnWindowHide switches it back on.
            ActiveTamagotchiVisual.Instance.SetAllowInteracting(false);
            SpeechBubbleOverlay.Instance.Hide();
            HandOverlay.Instance.Hide();

            yield return DirtyUtility.DecreaseDirty(
                0.66f,
                1.0f);

            // Hunger at zero makes the pet play TelegraphHunger; waiting for that state keeps the
            // hungry bubble in step with the animation.
            StatType.Hunger.SetValue(0f);
            yield return ActiveTamagotchiVisual.Instance.Animator.WaitForStateStart(TamagotchiAnimatorStates
                .TelegraphHunger);

            yield return new WaitForSeconds(1f);

            PettingHungryEvent.Send();
            SpeechBubbleOverlay.Instance.Show(LocalizationKeys.OnboardingPettingImHungry, true);

            yield return new WaitForSeconds(0.5f);
            buttons.ShowButton(StatType.Hunger);

            yield return new WaitForSeconds(0.5f);
            // Nothing follows this point; the tutorial stays active until OnWindowHide runs.
            HandOverlay.Instance.PointAt(buttons.GetButtonTransform(StatType.Hunger), HandAnimation.Click, -180f, 100f);
        }

        protected override void OnWindowHide()
        {
            ActiveTamagotchiVisual.Instance.SetAllowInteracting(true);
            TutorialID.SetComplete();
        }

        protected override bool CanPerformNavigation(WindowID windowID)
        {
            // Only the dinner room can be opened while this tutorial runs.
            return windowID == WindowID.RoomWindowIDs.DinnerRoom;
        }
    }

}
