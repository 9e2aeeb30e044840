/*
 * Runs the tap-to-poop minigame: the player taps the pooping area until progress goes above 1, and
 * progress drains while taps stop. On show, the activity is checked and the start animation plays.
 * Once the window is shown, a routine waits for each tap, reports it and tweens progress upward,
 * while Update decays progress and passes it to the animator. On completion the activity is
 * performed and feedback appears, and after a delay the window navigates back through a fade.
 * Hiding stops the routine, re-enables effects and flushes the toilet when the run finished or the
 * pooping tutorial is active.
 */
using DG.Tweening;
using static Pelsara.MTF.Events.Game.Activities.Pooping;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Activities.Pooping;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Floaters;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Onboarding;
using Pelsara.MTF.UI.Windows;
using Pelsara.MTF.Visuals;
using System.Collections;
using UnityEngine;
using TamagotchiVisuals = Pelsara.MTF.Gameplay.TamagotchiVisuals;

namespace Pelsara.MTF.UI.Activities.Pooping
{
    [RequireComponent(typeof(CameraWindow))]
    public class PoopingWindow : MonoBehaviour, IOnWindowShown, IOnWindowHide, IOnWindowShow,
        IOnWindowInitialized
    {
        /// <summary>
        /// Seconds the finished state stays on screen before the window tries to navigate back.
        /// </summary>
        [SerializeField] private float autoCloseWaitDuration = 3f;

        /// <summary>
        /// Values written to the animator's PoopingSequence parameter, in order: start, tapping,
        /// finished.
        /// </summary>
        private const int POOPING_SEQUENCE_START = 0;
        private const int POOPING_SEQUENCE_PROGRESS = 1;
        private const int POOPING_SEQUENCE_FINISHED = 2;

        private Routine poopRoutine;
        private Routine decreaseRoutine;
        private float timeSinceLastTap;
        private float poopingProgress;
        /// <summary>
        /// Grace period after a tap before decay starts; it is recomputed on every tap.
        /// </summary>
        private float progressDecreaseDelay;
        private Tweener progressTweener;
        /// <summary>
        /// Set once the run finishes so OnWindowHide flushes the toilet; cleared on each show.
        /// </summary>
        private bool shouldFlushToiletOnHide;

        private Window window;

        void IOnWindowShown.OnWindowShown()
        {
            if (!ActivityID.Pooping.CheckIfCanPerform())
            {
                return;
            }

            poopingProgress = 0f;
            progressDecreaseDelay = GeneralSheet.Pooping.ProgressDecreaseDelay;
            poopRoutine = Routine.Start(PoopingEnumerator());

            VisualEffectsSpawner.DisableVisualEffects();
        }

        private void Update()
        {
            // The tap timer runs every frame, also before the routine starts and after it ends,
            // and decay applies whenever the grace period has passed.
            timeSinceLastTap += Time.deltaTime;

            if (poopRoutine != null && TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator != null)
            {
                TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator.SetValue(
                    TamagotchiAnimatorParameters.PoopingProgress,
                    poopingProgress);
            }

            if (timeSinceLastTap < progressDecreaseDelay)
            {
                return;
            }

            // Progress drains at ProgressDecreasePerSecond and is clamped at 0, so idling never
            // makes it negative.
            poopingProgress = Mathf.Max(
                poopingProgress - GeneralSheet.Pooping.ProgressDecreasePerSecond * Time.deltaTime,
                0f);
        }

        private IEnumerator PoopingEnumerator()
        {
            SingletonBehaviour<HandOverlay>.Instance.PointAt(TamagotchiVisuals.ActiveTamagotchiVisual.Instance,
                                                             HandAnimation.None,
                                                             0f,
                                                             200f,
                                                             LocalizationKeys.ActivitiesTap.Localized);

            var firstTap = true;
            // The loop ends only once progress is strictly above 1.
            while (poopingProgress <= 1f)
            {
                yield return SingletonBehaviour<PoopingArea>.Instance.WaitForTap();

                OnTap.Dispatch(poopingProgress);
                if (firstTap)
                {
                    SetPoopingSequenceIndex(POOPING_SEQUENCE_PROGRESS);
                    firstTap = false;
                }

                // Below 0.1 progress the hint switches to keep tapping; from that point on, each
                // tap hides the hand overlay.
                if (poopingProgress < 0.1f)
                {
                    SingletonBehaviour<HandOverlay>.Instance
                                                   .SetDescription(LocalizationKeys.ActivitiesKeepTapping
                                                                                   .Localized);
                }
                else
                {
                    SingletonBehaviour<HandOverlay>.Instance.Hide();
                }

                timeSinceLastTap = 0f;

                // The grace period shrinks as progress rises but never falls below a tenth of its
                // previous value. Progress 0.3 with delay 2 gives max(0.7, 0.2) = 0.7; progress
                // 0.95 with delay 0.7 gives max(0.05, 0.07) = 0.07.
                progressDecreaseDelay =
                    Mathf.Max(1f - poopingProgress, progressDecreaseDelay * 0.1f);

                // Killing the running tween before starting a new one keeps two tweens from
                // writing poopingProgress at once.
                if (progressTweener != null)
                {
                    progressTweener.Kill();   
                }

                // Animates from the current progress to one ProgressPerTap step higher over 0.2 s;
                // OutBack overshoots the target briefly before settling.
                progressTweener = DOTween
                                 .To(SetProgress,
                                     poopingProgress,
                                     poopingProgress + GeneralSheet.Pooping.ProgressPerTap,
                                     0.2f)
                                 .SetEase(Ease.OutBack);
            }

            // Activated here and deactivated after the wait, so it brackets the finished sequence.
            GameState.InSequence.Activate(ActivityID.Pooping);
            shouldFlushToiletOnHide = true;
            SingletonBehaviour<HandOverlay>.Instance.Hide();
            SetPoopingSequenceIndex(POOPING_SEQUENCE_FINISHED);
            ActivityID.Pooping.Perform(1f);

            TamagotchiVisuals.ActiveTamagotchiVisual.Instance.ShowEffect(VisualEffect.ShowLove);
            Services.FloaterService.Show(FloaterType.Positive,
                                         LocalizationKeys.ActivitiesAllDone.FormatLocalized(Services.ActiveTamagotchi.TamagotchiID.DisplayName));

            yield return new WaitForSeconds(autoCloseWaitDuration);

            // When navigation is not allowed, the routine leaves the window open and clears the
            // flag, so a later hide flushes only if the tutorial is active.
            shouldFlushToiletOnHide = Singleton<GameStateMachine>.Instance.CanPerformNavigation();

            GameState.InSequence.Deactivate(ActivityID.Pooping);

            if (Singleton<GameStateMachine>.Instance.CanPerformNavigation())
            {
                // Navigation back runs from the fade's callback rather than immediately.
                SingletonBehaviour<FullScreenFade>.Instance.FadeInOut(() =>
                                                                      {
#pragma warning disable 618
                                                                          Services.WindowService.NavigateBack();
#pragma warning restore 618
                                                                      });
            }
        }

        private void SetProgress(float p)
        {
            poopingProgress = p;
        }

        private static void SetPoopingSequenceIndex(int index)
        {
            if (TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator != null)
            {
                TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator.SetValue(
                    TamagotchiAnimatorParameters.PoopingSequence,
                    index);
            }
        }

        void IOnWindowHide.OnWindowHide()
        {
            // The pooping tutorial forces a flush even when the run did not finish.
            if (shouldFlushToiletOnHide || TutorialID.Pooping.IsActive)
            {
                SingletonBehaviour<PoopingArea>.Instance.Flush();
            }

            VisualEffectsSpawner.EnableVisualEffects();

            // Stopping the routine here ends the tap loop if the window hides mid-game.
            if (poopRoutine != null)
            {
                poopRoutine.Stop();
            }

            progressTweener = null;
            poopRoutine = null;

            SingletonBehaviour<HandOverlay>.Instance.Hide();

            GameState.InSequence.Deactivate(ActivityID.Pooping);
        }

        void IOnWindowShow.OnWindowShow()
        {
            shouldFlushToiletOnHide = false;

            // If the activity cannot run, the window closes itself at once, before any animation
            // starts.
            if (!ActivityID.Pooping.CheckIfCanPerform())
            {
                window.Close(true);
                return;
            }

            SetPoopingSequenceIndex(POOPING_SEQUENCE_START);
            TamagotchiVisuals.ActiveTamagotchiVisual.Instance.PlayAnimation(TamagotchiAnimatorStates.PoopingStart);
        }

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            this.window = window;
        }
    }
}
