/*
 * Drives the locations menu, which is a set of location buttons over a half-transparent overlay,
 * shown and hidden with DOTween animations run inside a Routine. When its window initializes, it
 * populates and caches the buttons from the configured window IDs, makes an overlay click hide the
 * menu, and snaps to the hidden state. Show and Hide each stop any running animation routine
 * before starting a new one. The open flag makes a call for the state already reached do nothing.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Locations
{
    public class LocationsMenuGUI : MonoBehaviour, IOnWindowInitialized
    {
        [SerializeField]
        private Image overlay;
        
        [SerializeField, WindowIDEditorOptions(CanShowAsReference = false)]
        private NavigationWindowID[] availableWindowIds;
        
        [SerializeField]
        private LocationButtonGUIs locationButtonGuis;
        
        [SerializeField]
        private AudioKeyReference popInAudio;
        
        private Routine animationRoutine;
        private Button overlayButton;
        /// <summary>
        /// This starts as true so that the non-animated Hide during initialization is not skipped
        /// by the open check.
        /// </summary>
        private bool open = true;
        private LocationButtonGUI[] locationButtons;
        
        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            overlayButton = overlay.GetComponent<Button>();

            locationButtonGuis.Populate(availableWindowIds);
            // The buttons are cached as an array so both animations index them in a fixed order;
            // hiding walks it forwards and showing walks it in reverse.
            locationButtons = locationButtonGuis.Items.Values.ToArray();
            
            overlayButton.onClick.AddListener(OnOverlayClick);

            Hide(false);
        }

        private void OnDestroy()
        {
            overlayButton.onClick.RemoveAllListeners();
        }

        public void Hide(bool animated = true)
        {
            if (!open)
            {
                return;
            }

            // Stopping the previous routine lets a hide interrupt a show part-way; the tweens
            // themselves are killed per target inside the enumerator.
            if (animationRoutine != null)
            {
                animationRoutine.Stop();
            }
            
            animationRoutine = Routine.Start(HideEnumerator(animated));
        }

        private IEnumerator HideEnumerator(bool animated)
        {
            // This is set before any animation, so a second Hide during the animation returns
            // early.
            open = false;
            
            if (!animated)
            {
                overlayButton.gameObject.SetActive(false);
                
                for (int i = 0; i < locationButtons.Length; i++)
                {
                    locationButtons[i].transform.localScale = Vector3.zero;
                } 
                
                yield break;
            }
            
            DOTween.Kill(overlay);
            overlay.DOFade(0f, .3f).OnComplete(() => overlay.gameObject.SetActive(false));
            
            Tweener lastTween = null;
            
            for (int i = 0; i < locationButtons.Length; i++)
            {
                LocationButtonGUI locationButton = locationButtons[i];
                
                DOTween.Kill(locationButton.transform);
                // Buttons shrink one after another, 0.1 s apart. With three buttons, the last one
                // starts at 0.2 s and finishes at 0.5 s.
                lastTween = locationButton.transform.DOScale(0f, .3f).SetEase(Ease.InBack).SetDelay(.1f * i);
            }

            if (lastTween != null)
            {
                // Only the last tween is awaited because it has the largest delay and so finishes
                // last.
                yield return lastTween.WaitForCompletionEnumerator();
            }
        }
        
        private void Show(bool animated = true)
        {
            if (open)
            {
                return;
            }
            
            if (animationRoutine != null)
            {
                animationRoutine.Stop();
            }
            
            animationRoutine = Routine.Start(ShowEnumerator(animated));
        }

        private IEnumerator ShowEnumerator(bool animated)
        {
            open = true;
            
            if (!animated)
            {
                for (int i = 0; i < locationButtons.Length; i++)
                {
                    locationButtons[i].transform.localScale = Vector3.one;
                }
                
                yield break;
            }
            
            DOTween.Kill(overlay);
            // The overlay is activated as its fade to half alpha starts, which reverses the
            // deactivation done when the hide fade completes.
            overlay.DOFade(0.5f, .3f).OnStart(() => overlay.gameObject.SetActive(true));

            int count = 0;
            Tweener lastTween = null;

            // Buttons pop in from last to first. Count, not i, drives the delay, so the first
            // button to animate starts at once and each next one 0.15 s later.
            for (int i = locationButtons.Length - 1; i >= 0; i--)
            {
                LocationButtonGUI locationButton = locationButtons[i];
                
                DOTween.Kill(locationButton.transform);
                lastTween = locationButton.transform.DOScale(1f, .3f).SetEase(Ease.OutBack).SetDelay(.15f * count).OnStart(() =>
                {
                    // The sound plays as each button's tween starts, giving one staggered sound
                    // per button.
                    popInAudio.Play(this);
                });

                count++;
            }

            if (lastTween != null)
            {
                yield return lastTween.WaitForCompletionEnumerator();
            }
        }
        
        public void Toggle()
        {
            if (open)
            {
                Hide();
            }
            else
            {
                Show();
            }
        }
        
        private void OnOverlayClick()
        {
            Hide();
        }
    }
}
