/*
 * Title screen with a start-game button and an AR demo button; the animator's "Show" bool drives
 * its in and out animation. Either button clears Show and, after 0.5 s, closes the window. The AR
 * path then opens AR setup, while the game path starts InterruptingWindowScheduler routing right
 * away. The AR button and image are hidden at initialization, and no code here shows them again.
 */
using Pelsara.Framework.Audio;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Data;
using Pelsara.MTF.Gameplay.Evolution;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace Pelsara.MTF.AR
{
    public class ARStartWindow : MonoBehaviour, IOnWindowInitialized, IOnWindowShow
    {
        [SerializeField]
        private Button startGameButton;

        [SerializeField]
        private Button startArDemoButton;

        [SerializeField, FormerlySerializedAs("animatorComp")]
        private Animator animator;

        [SerializeField]
        private Image arImage;

        private Window window;

        public void OnWindowInitialized(Window window)
        {
            // The window is kept so that the delayed callbacks can close it after the out
            // animation.
            this.window = window;
            startArDemoButton.onClick.AddListener(OpenARSetup);
            startGameButton.onClick.AddListener(StartGame);

            startArDemoButton.gameObject.SetActive(false);
            arImage.gameObject.SetActive(false);
        }

        public void OnWindowShow()
        {
            animator.SetBool("Show", true);
        }

        private void OpenARSetup()
        {
            animator.SetBool("Show", false);
            Routine.WaitForSeconds(0.5f, () =>
            {
                window.Close(false);
                WindowID.ARSetup.Window.Open();
            });
        }

        private void StartGame()
        {
            // Routing starts immediately, before the 0.5 s out animation and the close.
            InterruptingWindowScheduler.StartRouting();
            animator.SetBool("Show", false);
            Routine.WaitForSeconds(0.5f, () =>
            {
                window.Close(false);
            });
        }
    }
}
