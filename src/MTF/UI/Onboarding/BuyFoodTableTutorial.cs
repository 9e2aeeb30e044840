/*
 * Dinner-room step of the buy-food tutorial. It sets fixed stat values, sends analytics and, after
 * one second, shows a bubble that waits for a tap. It then shows a second bubble and points the
 * hand at the center plate. Only the food shop may be navigated to, and hiding this window sends
 * the click-plate event. BuyFoodShopTutorial marks BuyFood complete, not this step.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.Activities.Eating;
using UnityEngine;
using WindowID = Pelsara.Framework.UserInterface.WindowID;

namespace Pelsara.MTF.UI.Onboarding
{
    public class BuyFoodTableTutorial : TutorialBehaviour
    {
        [SerializeField] private PlateGUIs plateGUIs;

        protected override TutorialID TutorialID => TutorialID.BuyFood;

        protected override IEnumerator PlayEnumerator()
        {
            StatType.Happiness.SetValue(1f);
            // Hunger is set to 0 while Happiness, Sleepiness and Urgency are set to 1.
            StatType.Hunger.SetValue(0f);
            StatType.Sleepiness.SetValue(1f);
            StatType.Urgency.SetValue(1f);

            BuyFoodGoKitchenEvent.Send();
            yield return new WaitForSeconds(1);
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingBuyFoodNoMoreFood, true);
            yield return SingletonBehaviour<SpeechBubbleOverlay>.Instance.WaitForTap();

            BuyFoodKitchenEvent.Send();
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingBuyFoodLetsBuyMore, true);
            // The enumerator ends here, and the step moves on only through the allowed food shop
            // navigation.
            SingletonBehaviour<HandOverlay>.Instance.PointAt(plateGUIs.GetCenterPlateTransform(), HandAnimation.Click);
        }

        protected override void OnWindowHide()
        {
            BuyFoodClickPlateEvent.Send();
        }

        protected override bool CanPerformNavigation(WindowID windowID)
        {
            return windowID == WindowID.NavigationWindowIDs.FoodShop;
        }
    }
}
