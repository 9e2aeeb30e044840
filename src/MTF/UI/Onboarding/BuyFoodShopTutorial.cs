/*
 * Shop step of the buy-food tutorial. It locks paging and the back button, restricts the shop to
 * the apple and points the hand at it. It then polls each frame until an apple is owned, after
 * which it switches the restriction to tortilla, unlocks the back button and points the hand at
 * it. Hiding the shop sends the exit event and completes BuyFood, and only the dinner room may be
 * navigated to.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.FoodShop;
using Pelsara.MTF.UI.Generic.Pages;
using UnityEngine;
using WindowID = Pelsara.Framework.UserInterface.WindowID;

namespace Pelsara.MTF.UI.Onboarding
{
    public class BuyFoodShopTutorial : TutorialBehaviour
    {
        /// <summary>
        /// Both references are assigned in the inspector and are used directly in PlayEnumerator.
        /// </summary>
        [SerializeField] private FoodItemGUIs foodItemGUIs;
        [SerializeField] private PagedScrollRect pagedScrollRect;

        protected override TutorialID TutorialID => TutorialID.BuyFood;

        protected override IEnumerator PlayEnumerator()
        {
            BuyFoodShopEvent.Send();

            // Paging stays locked for the rest of this step, since nothing here unlocks it.
            pagedScrollRect.SetInteractible(false);
            foodItemGUIs.SetFoodRestriction(FoodItem.Apple);

            SingletonBehaviour<DefaultBackButton>.Instance.SetInteractible(false);

            yield return new WaitForSeconds(1);

            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingBuyFoodLikeApples,
                SpeechDialogLocation.Bottom, SpeechDialogImage.BigSmile);
            yield return new WaitForSeconds(1);

            SingletonBehaviour<HandOverlay>.Instance.PointAt(foodItemGUIs.GetFoodItemTransform(FoodItem.Apple), HandAnimation.Click);

            // This polls once per frame. If an apple is already owned when the step starts, the
            // loop exits at once.
            while (FoodItem.Apple.OwnedCount == 0)
            {
                yield return null;
            }

            BuyFoodBuyAppleEvent.Send();

            // The restriction moves from the apple to tortilla only after the apple has been
            // bought.
            foodItemGUIs.SetFoodRestriction(FoodItem.Tortilla);

            BuyFoodShoppingDoneEvent.Send();

            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingBuyFoodDoneShopping, SpeechDialogLocation.Bottom, SpeechDialogImage.BigSmile);
            // The back button, the exit route, is unlocked only after the purchase, and the hand
            // moves to it.
            SingletonBehaviour<DefaultBackButton>.Instance.SetInteractible(true);
            SingletonBehaviour<HandOverlay>.Instance.PointAt(SingletonBehaviour<DefaultBackButton>.Instance.GetButtonTransform(), HandAnimation.Click);
        }

        protected override void OnWindowHide()
        {
            BuyFoodExitShopEvent.Send();
            TutorialID.SetComplete();
        }

        protected override bool CanPerformNavigation(WindowID windowID)
        {
            // Returning to the dinner room is the only navigation allowed.
            return windowID == WindowID.RoomWindowIDs.DinnerRoom;
        }
    }
}
