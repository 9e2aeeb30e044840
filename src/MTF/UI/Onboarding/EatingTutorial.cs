/*
 * Scripts the first feeding. The coroutine sets the stats so that only hunger is low, makes sure
 * an apple is on a plate and points a drag hand at it. Once hunger rises it raises the minimum XP
 * progress, refills hunger and lowers dirtiness. It then drops urgency and leads the player to the
 * urgency room button. OnWindowHide marks the tutorial complete, and only the bathroom window may
 * be navigated to.
 */
using Pelsara.Activities.Eating;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Activities.Eating;
using Pelsara.MTF.UI.MainButtons;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class EatingTutorial : TutorialBehaviour
    {
        [SerializeField]
        private PlateGUIs plateGUIs;

        protected override TutorialID TutorialID => TutorialID.Eating;

        protected override IEnumerator PlayEnumerator()
        {
            EatingKitchen2Event.Send();
            // Hunger must be 0 before the wait below, because that wait ends only once hunger
            // rises above 0.
            StatType.Hunger.SetValue(0f);
            StatType.Urgency.SetValue(1f);
            StatType.Sleepiness.SetValue(1f);
            StatType.Happiness.SetValue(1f);

            // When no apple is owned, one is added and the plates are refreshed, so the apple
            // plate that the hand targets is present.
            if (FoodItem.Apple.OwnedCount == 0)
            {
                FoodItem.Apple.ItemInInventory.Add(1);
                SingletonBehaviour<EatingArea>.Instance.UpdatePlates();
            }

            var plateTransform = plateGUIs.GetPlateTransform(FoodItem.Apple);
            HandOverlay.Instance.PointAt(plateTransform, HandAnimation.DragUp, targetOffsetY: -40f);

            // Polled each frame with no timeout; feeding ends the wait by raising hunger above 0.
            while (StatType.Hunger.Value <= 0f)
                yield return null;

            EatingGiveFoodEvent.Send();
            PlayerData.Instance.SetMinLevelXPProgress(0.4f);

            StatType.Hunger.SetValue(1f);
            HandOverlay.Instance.Hide();
            // Runs DecreaseDirty inline, bringing Dirty down to 0.5 or just below it before the
            // coroutine continues.
            yield return DirtyUtility.DecreaseDirty(0.5f, 2f);

            // Urgency was held at 1 during feeding and drops to 0 only now, just before the
            // need-to-poop bubble appears.
            StatType.Urgency.SetValue(0f);
            yield return new WaitForSeconds(2);

            EatingUrgencyEvent.Send();
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingEatingNeedToPoop);
            yield return new WaitForSeconds(.5f);

            var roomWindowButtonGUIs = SingletonBehaviour<MainButtonsWindow>.Instance.RoomWindowButtonGUIs;
            roomWindowButtonGUIs.ShowButton(StatType.Urgency);
            yield return new WaitForSeconds(.5f);
            HandOverlay.Instance.PointAt(roomWindowButtonGUIs.GetButtonTransform(StatType.Urgency), HandAnimation.Click, -180f);
        }

        protected override void OnWindowHide()
        {
            CleanUpPooGoBathroomEvent.Send();
            TutorialID.SetComplete();
        }

        protected override bool CanPerformNavigation(Framework.UserInterface.WindowID windowID) => windowID == Framework.UserInterface.WindowID.RoomWindowIDs.BathRoom;
    }
}
