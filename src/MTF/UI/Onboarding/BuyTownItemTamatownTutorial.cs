/*
 * Town step of the buy-town-item tutorial. Dragging is disabled while a bubble shows, then enabled
 * with a scroll hand until the camera's x reaches the lock-on camera's x. After that, dragging is
 * disabled, the camera moves to the lock-on camera, and the step waits for the Tamagotchi to stop
 * walking. A bubble then shows, the edit button appears with the hand on it, and the step waits
 * for the town item shop to show. Hiding this window sends an event and enables dragging again,
 * and only the town item shop may be navigated to.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Locations.Camera;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.Generic.Pages;
using Pelsara.MTF.UI.Touch;
using UnityEngine;
using UnityEngine.Assertions;

namespace Pelsara.MTF.UI.Onboarding
{
    public class BuyTownItemTamatownTutorial : TutorialBehaviour
    {
        [SerializeField] private DragController dragController;
        [SerializeField] private CameraID lockOnCamera;
        [SerializeField] private Framework.UserInterface.AnimatedWidget editTownItemsButton;

        protected override TutorialID TutorialID => TutorialID.BuyTownItem;

        protected override IEnumerator PlayEnumerator()
        {
            BuyTownItemTamatownEvent.Send();

            // Dragging is off while the bubble is shown and turns back on only once the bubble is
            // hidden.
            dragController.enabled = false;
            yield return new WaitForSeconds(1);
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingBuyTownItemLetMeShowYou, true);
            yield return SingletonBehaviour<SpeechBubbleOverlay>.Instance.WaitForTap();
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Hide();
            yield return new WaitForSeconds(0.5f);
            dragController.enabled = true;
            // The hand is anchored to this component's own transform.
            SingletonBehaviour<HandOverlay>.Instance.PointAt(transform, HandAnimation.ScrollRight, 0, 0);

            // The loop waits while the camera's x is greater than the lock-on x. With a lock-on x
            // of 10, a camera at 14 keeps waiting and a camera at 10 goes on.
            while (HasCameraNotPassedLockOnCamera())
            {
                yield return null;
            }

            BuyTownItemSwipTamatownEvent.Send();        
            
            // Dragging stays off from here until OnWindowHide enables it again, so the player
            // cannot move the camera during the scripted move.
            dragController.enabled = false;
            SingletonBehaviour<HandOverlay>.Instance.Hide();

            yield return CameraController.Instance.MoveToCameraIDEnumerator(lockOnCamera, CameraMovementType.Interpolate);
            // The Walking animator bool is polled each frame, and the loop exits on the first
            // frame it is false.
            while (true)
            {
                var isWalking = ActiveTamagotchiVisual.Instance.Animator.GetBool(TamagotchiAnimatorParameters.Walking.ParameterName);
                if (!isWalking)
                {
                    break;
                }

                yield return null;
            }

            yield return new WaitForSeconds(1);
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingBuyTownItemPutSomethingInTheField, true);

            // The edit button is shown only at this point in the step.
            editTownItemsButton.Show();

            yield return new WaitForSeconds(2);

            BuyTownItemEmptyFieldEvent.Send();
            SingletonBehaviour<HandOverlay>.Instance.PointAt(editTownItemsButton, HandAnimation.Click, 180);

            // The enumerator finishes once the TownItemShop window reports it is shown.
            yield return Framework.UserInterface.WindowID.TownItemShop.Window.WaitForShow();
        }

        /// <summary>
        /// Moving toward a smaller x counts as reaching the lock-on camera, and the check uses only
        /// the x axis.
        /// </summary>
        private bool HasCameraNotPassedLockOnCamera()
        {
            var lockOnCameraPosition = lockOnCamera.CameraPosition.Position;
            return lockOnCameraPosition.x < CameraController.Instance.CurrentCamera.transform.position.x;
        }

        protected override void OnWindowHide()
        {
            BuyTownItemGoItemShopEvent.Send();
            // This enables dragging again whichever step the tutorial had reached, because earlier
            // steps may have left it off.
            dragController.enabled = true;
        }

        protected override bool CanPerformNavigation(Framework.UserInterface.WindowID windowID)
        {
            // Any navigation other than to the TownItemShop window is refused.
            return windowID == Framework.UserInterface.WindowID.TownItemShop;
        }
    }
}
