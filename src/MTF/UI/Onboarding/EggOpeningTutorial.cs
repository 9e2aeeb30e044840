/*
 * Plays the first-run egg opening. The coroutine makes sure the active Tamagotchi is an egg,
 * places a walk-to-Tamatown sequence beside the egg opening Mametchi and holds back egg opening
 * until a speech bubble invites it. It then waits for the egg to open and for the Tamagotchi to
 * evolve, shows four bubbles that each wait for a tap, plays the walk sequence and opens the main
 * room. OnTap is hooked at the start and sends an analytics event for each egg tap. OnWindowHide
 * unhooks it, destroys any remaining sequence instance and sends the end-of-FTUE event.
 */
using static Pelsara.MTF.Events.Game;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Animations;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.Evolution;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class EggOpeningTutorial : TutorialBehaviour
    {
        [SerializeField]
        private EggOpeningWindow eggOpeningWindow;
        [SerializeField]
        private GameObject interactivityGameObject;
        [SerializeField]
        private TamagotchiSequenceController walkToTamatownSequence;
        /// <summary>
        /// Runtime copy of walkToTamatownSequence, created in PlayEnumerator, then destroyed and
        /// cleared in OnWindowHide.
        /// </summary>
        private TamagotchiSequenceController walkToTamatownInstance;

        protected override TutorialID TutorialID => TutorialID.EggOpening;

        protected override IEnumerator PlayEnumerator()
        {
            EggOpening.OnTap += OnTap;

            // A new Tamagotchi is started when the active one is not an egg, so the egg opening
            // and the later evolution wait both begin from an egg.
            if (ActiveTamagotchi.Instance.TamagotchiID != TamagotchiID.Egg)
                ActiveTamagotchi.Instance.StartNewTamagotchi();

            TamagotchiVisual tamagotchiVisual = LocationID.House.EggOpeningMametchi.Get<TamagotchiVisual>();
            walkToTamatownInstance = Instantiate(walkToTamatownSequence, tamagotchiVisual.transform);
            // The copy is created under the visual, then moved up one level while keeping its
            // world pose, so it starts where the visual is without being the visual's child.
            walkToTamatownInstance.transform.SetParent(walkToTamatownInstance.transform.parent.parent, true);

            // Interaction is switched off and the egg sequence is blocked until the bubble appears
            // one second later.
            interactivityGameObject.SetActive(false);
            eggOpeningWindow.SetAllowStartSequence(false);

            yield return new WaitForSeconds(1);
            tamagotchiVisual.TamagotchiBehaviour.FocusEyes(ActiveTamagotchiVisual.Instance.TamagotchiBehaviour.Collider.bounds.max, TrackingOptions.UseHead);

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingEggOpeningOpenIt, false);
            eggOpeningWindow.SetAllowStartSequence(true);

            EggOpeningNewEggEvent.Send();

            // wait for egg opening
            while (!eggOpeningWindow.IsEggOpen)
                yield return null;

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Hide();
            // PlayAndWait holds the coroutine until the short cheer has played, and only then does
            // the visual return to idle.
            yield return tamagotchiVisual.Animator.PlayAndWait(TamagotchiAnimatorStates.CheerShort);
            tamagotchiVisual.Animator.Play(TamagotchiAnimatorStates.Idle.StateName);

            // wait for evolution
            while (Singleton<ActiveTamagotchi>.Instance.TamagotchiID == TamagotchiID.Egg)
                yield return null;

            // Each of the four bubbles waits for a tap before the next one replaces it.
            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingEggOpeningTakeCare);
            yield return SingletonBehaviour<SpeechBubbleOverlay>.Instance.WaitForTap();

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingEggOpeningOffToTamatown);
            yield return SingletonBehaviour<SpeechBubbleOverlay>.Instance.WaitForTap();

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingEggOpeningBringSomeFriends);
            yield return SingletonBehaviour<SpeechBubbleOverlay>.Instance.WaitForTap();

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingEggOpeningGoodLuck);
            yield return SingletonBehaviour<SpeechBubbleOverlay>.Instance.WaitForTap();

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Hide();

            // play walking towards tamatown animation
            walkToTamatownInstance.Setup(tamagotchiVisual.gameObject);
            walkToTamatownInstance.Play();
            yield return walkToTamatownInstance.WaitFor();
            walkToTamatownInstance.Clear();
            // The field still refers to the destroyed object afterwards; the null check in
            // OnWindowHide relies on Unity's equality, which reports a destroyed object as null.
            if (walkToTamatownInstance != null)
            {
                Destroy(walkToTamatownInstance.gameObject);
            }
            yield return new WaitForSeconds(0.5f);

            // The main room is the only window that CanPerformNavigation allows for this step.
            Services.WindowService.Open(WindowID.RoomWindowIDs.MainRoom, true);
        }

        private void OnTap()
        {
            EggOpeningTapEggEvent.Send();
        }

        protected override bool CanPerformNavigation(WindowID windowID) => windowID == WindowID.RoomWindowIDs.MainRoom;

        protected override void OnWindowHide()
        {
            // Removes the handler added at the start of PlayEnumerator, so later egg taps no
            // longer send this analytics event.
            EggOpening.OnTap -= OnTap;

            if (walkToTamatownInstance != null)
            { 
                Destroy(walkToTamatownInstance.gameObject);
            }

            walkToTamatownInstance = null;
            FtueEndFtueEndEvent.Send();
        }
    }
}
