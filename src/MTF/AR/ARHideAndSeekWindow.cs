/*
 * Drives the hide-and-seek screen. On show it starts the ARHideAndSeekArea intro routine, and it
 * offers methods that play a countdown animation and a "Found" banner. Each frame it mirrors the
 * area's ShowGetCloserHint flag onto the get-closer text.
 */
using System.Collections;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using TMPro;
using UnityEngine;

namespace Pelsara.MTF.AR
{
    [RequireComponent(typeof(Window))]
    public class ARHideAndSeekWindow : MonoBehaviour, IOnWindowInitialized, IOnWindowShown
    {
        [SerializeField]
        private Animation countDownAnimation;

        [SerializeField]
        private Animation tamaFoundAnimation;
        [SerializeField]
        private TextMeshProUGUI tamaFoundText;

        [SerializeField]
        private TextMeshProUGUI getCloserText;

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            // The banner stays hidden until ShowFoundTamagotchi runs.
            tamaFoundAnimation.gameObject.SetActive(false);
        }

        void IOnWindowShown.OnWindowShown()
        {
            Routine.Start(DoIntroEnumerator());
        }

        private IEnumerator DoIntroEnumerator()
        {
            yield return ARHideAndSeekArea.Instance.DoIntroEnumerator();
        }

        public void PlayCountDownAnimation()
        {
            countDownAnimation.Play();
        }

        public void ShowFoundTamagotchi(string tamagotchiName)
        {
            Routine.Start(ShowFoundTamagotchiEnumerator(tamagotchiName));
        }
        /// <summary>
        /// Sets the name, shows and plays the banner, waits until its animation stops, keeps it
        /// visible for 2 more seconds, then hides it again.
        /// </summary>
        private IEnumerator ShowFoundTamagotchiEnumerator(string tamagotchiName)
        {
            tamaFoundText.text = $"Found {tamagotchiName}!";

            tamaFoundAnimation.gameObject.SetActive(true);
            tamaFoundAnimation.Play();
            
            while (tamaFoundAnimation.isPlaying)
            {
                yield return null;
            }

            yield return new WaitForSeconds(2.0f);

            tamaFoundAnimation.gameObject.SetActive(false);
        }

        private void Update()
        {
            // Polled every frame rather than on change, so the text follows the flag with at most
            // one frame of delay.
            getCloserText.gameObject.SetActive(ARHideAndSeekArea.Instance.ShowGetCloserHint);
        }
    }
}
