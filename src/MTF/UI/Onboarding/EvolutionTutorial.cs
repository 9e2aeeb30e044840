/*
 * Pauses the evolution sequence to explain it. The coroutine waits until the new-Tamagotchi step
 * GUI and the wait-for-tap window are both active. It hides that window while a speech dialog is
 * shown, then restores it after the tap. This step marks itself complete inside the coroutine
 * rather than in OnWindowHide.
 */
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.Evolution;
using Pelsara.MTF.UI.WaitForTap;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class EvolutionTutorial : TutorialBehaviour
    {
        [SerializeField]
        private NewTamagotchiAnimationStepGUI newTamagotchiAnimationStepGUI;

        protected override TutorialID TutorialID => TutorialID.Evolution;

        protected override IEnumerator PlayEnumerator()
        {
            // Both waits poll once per frame with no timeout. The first checks the step GUI's own
            // active flag; the second checks the tap window's active state in the hierarchy.
            while (!newTamagotchiAnimationStepGUI.gameObject.activeSelf)
                yield return null;

            // wait for "active" state
            while (!SingletonBehaviour<WaitForTapWindow>.Instance.gameObject.activeInHierarchy)
                yield return null;

            SingletonBehaviour<WaitForTapWindow>.Instance.gameObject.SetActive(false);

            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingEvolution, SpeechDialogLocation.Bottom, SpeechDialogImage.Smile);
            yield return SingletonBehaviour<SpeechDialogOverlay>.Instance.WaitForTap();

            SingletonBehaviour<WaitForTapWindow>.Instance.gameObject.SetActive(true);
            TutorialID.SetComplete();
        }
    }
}
