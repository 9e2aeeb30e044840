/*
 * Runs the onboarding step in which the player buys the football field from the town item shop.
 * The PlayEnumerator coroutine locks the back button, shows the item and points the hand at the
 * buy button, then polls each frame until the item is owned. After the purchase it hides the
 * overlays, unlocks the back button and points the hand at it. OnWindowHide unlocks the back
 * button again and marks the tutorial complete.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.TownItemShop;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class BuyTownItemTutorial : TutorialBehaviour
    {
        [SerializeField]
        private TownItemShopWindow townItemShopWindow;
        [SerializeField]
        private TownItemActionButton buyButton;

        protected override TutorialID TutorialID => TutorialID.BuyTownItem;

        protected override IEnumerator PlayEnumerator()
        {
            // A player still at level index 0 gets one LevelUp call before the item is shown; a
            // level index of 1 or higher is left as it is.
            if (PlayerData.Instance.LevelIndex < 1)
                PlayerData.Instance.LevelUp();

            DefaultBackButton.Instance.SetInteractible(false);
            townItemShopWindow.ShowTownItem(TownItem.FootballField);

            yield return new WaitForSeconds(1);

            SpeechDialogOverlay.Instance.Show(LocalizationKeys.OnboardingBuyTownItemBuyFootballField, SpeechDialogLocation.Top, SpeechDialogImage.Smile);
            yield return new WaitForSeconds(1);
            BuyTownItemItemShopEvent.Send();

            HandOverlay.Instance.PointAt(buyButton, HandAnimation.Click, 180f, 100f);
            // Polls once per frame with no timeout, so the coroutine stays here until the football
            // field is owned.
            while (!TownItem.FootballField.IsOwned)
                yield return null;

            BuyTownItemBuyFootbalFieldEvent.Send();
            HandOverlay.Instance.Hide();
            SpeechDialogOverlay.Instance.Hide();
            DefaultBackButton.Instance.SetInteractible(true);

            BuyTownItemItemBoughtEvent.Send();
            // The back button was made interactible just above, so the hand now points the player
            // out of the shop.
            HandOverlay.Instance.PointAt(DefaultBackButton.Instance.GetButtonTransform(), HandAnimation.Click);
        }

        protected override void OnWindowHide()
        {
            BuyTownItemExitItemShopEvent.Send();
            DefaultBackButton.Instance.SetInteractible(true);
            TutorialID.SetComplete();
        }

        /// <summary>
        /// Returns true only for the Tamatown navigation window; every other window ID gives false.
        /// </summary>
        protected override bool CanPerformNavigation(WindowID windowID) => windowID == WindowID.NavigationWindowIDs.Tamatown;
    }
}
