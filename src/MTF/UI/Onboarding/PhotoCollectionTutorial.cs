/*
 * Guides the first visit to the photo album. PlayEnumerator subscribes two reward handlers, locks
 * page scrolling and the back button, and waits for the new-moment display to end. It then shows
 * two dialogs, unlocks the back button and points at it. The reward handlers send analytics events
 * and ignore the currency they receive. OnWindowHide sends the exit event, removes both handlers
 * and marks the tutorial complete; navigation is limited to Tamatown and the reward window.
 */
using System.Collections;
using static Pelsara.MTF.Events.Game;
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.Generic.Pages;
using Pelsara.MTF.UI.PhotoAlbum;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{

    public class PhotoCollectionTutorial : TutorialBehaviour
    {
        [SerializeField]
        private PhotoAlbumPagesWindow photoAlbumPagesWindow;
        [SerializeField]
        private PagedScrollRect pagedScrollRect;

        protected override TutorialID TutorialID => TutorialID.PhotoCollection;
        
        protected override IEnumerator PlayEnumerator()
        {
            PhotoCollection.OnReward += OnReward;
            PhotoCollection.OnRewardTapToContinue += OnRewardTapToContinue;

            // Scrolling and the back button are locked so the player cannot leave or page away
            // before the dialogs run.
            pagedScrollRect.SetInteractible(false);
            DefaultBackButton.Instance.SetInteractible(false);
            
            // Polls once per frame until the album has finished showing the new moment.
            while (photoAlbumPagesWindow.IsShowingNewMoment)
            {
                yield return null;
            }

            yield return new WaitForSeconds(.5f);

            SpeechDialogOverlay.Instance.Show(
                LocalizationKeys.OnboardingPhotoCollectionCollectAll,
                SpeechDialogLocation.Bottom,
                SpeechDialogImage.Smile);

            // The second dialog appears only after the player taps the first one.
            yield return SpeechDialogOverlay.Instance.WaitForTap();
            PhotoCollectionMametchiMomentsEvent.Send();

            SpeechDialogOverlay.Instance.Show(
                LocalizationKeys.OnboardingPhotoCollectionGoBack,
                SpeechDialogLocation.Bottom,
                SpeechDialogImage.Smile);

            // The back button is unlocked just before the hand points at it.
            DefaultBackButton.Instance.SetInteractible(true);

            yield return new WaitForSeconds(.5f);
            HandOverlay.Instance.PointAt(DefaultBackButton.Instance.GetButtonTransform(), HandAnimation.Click, 0f, 100f);
        }

        private void OnRewardTapToContinue(CurrencyID currencyID)
        {
            PhotoCollectionPhotoRewardContinueEvent.Send();
        }

        private void OnReward(CurrencyID currencyID)
        {
            PhotoCollectionPhotoRewardEvent.Send();
        }

        protected override void OnWindowHide()
        {
            PhotoCollectionExitMomentsEvent.Send();
            PhotoCollection.OnReward -= OnReward;
            PhotoCollection.OnRewardTapToContinue -= OnRewardTapToContinue;
            TutorialID.SetComplete();
        }

        protected override bool CanPerformNavigation(WindowID windowID)
        {
            // The Reward window is allowed alongside Tamatown, so reward handling can open its
            // window while this tutorial runs.
            return windowID == WindowID.NavigationWindowIDs.Tamatown
                   || windowID == WindowID.Reward;
        }
    }

}
