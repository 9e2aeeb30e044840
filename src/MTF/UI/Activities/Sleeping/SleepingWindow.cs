/*
 * Drives the bedroom screen, where tapping the night stand switches between day and night to put
 * the tamagotchi to sleep or wake it. On show, the bed state, animation and visual effects are set
 * to match the time of day and the night stand click is hooked; on hide, the hook is removed and
 * the per-frame logic stops. Each frame, Update lights the night stand lamp at night. During the
 * day it points a hand at the night stand when the tamagotchi is idle and may sleep, after a short
 * cooldown that follows each show or switch. An animated hide at night switches back to day first.
 */
using System;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Activities.Sleeping;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.DayNightSwitching;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Onboarding;
using Pelsara.MTF.Visuals;
using UnityEngine;
using TamagotchiVisuals = Pelsara.MTF.Gameplay.TamagotchiVisuals;

namespace Pelsara.MTF.UI.Activities.Sleeping
{
    public class SleepingWindow : AnimatedWidget, IOnWindowShow, IOnWindowHidden, IOnWindowHide
    {
        /// <summary>
        /// Animator states with this tag count as idle for pointing and for GoToSleep.
        /// </summary>
        private const string IDLE_STATE_TAG = "idle";

        /// <summary>
        /// Cooldown in seconds after a sleep, a wake or a night stand click before the hand may
        /// point again.
        /// </summary>
        [SerializeField] private float cannotShowHightlightDuration = 0.5f;

        private bool isPointing;
        /// <summary>
        /// Counts down in Update, and pointing is allowed once it reaches 0; it is reset to 1
        /// second on each show.
        /// </summary>
        private float cannotShowHighlightTimer = 1f;
        private bool isHidden;

        private void Update()
        {
            if (SingletonBehaviour<SleepingArea>.Instance == null)
            {
                return;
            }

            // Stays true from OnWindowHide until the next show, which freezes the timer and the
            // pointing logic.
            if (isHidden)
            {
                return;
            }

            cannotShowHighlightTimer -= Time.deltaTime;

            SingletonBehaviour<SleepingArea>.Instance.NightStand
                                                                .TurnOnOff(!SingletonBehaviour<DayNightSwitcher>.Instance.IsDay);

            // Pointing requires day, an idle animator and an expired cooldown; it then follows
            // whether sleeping can be performed. In every other case the hand is withdrawn.
            if (SingletonBehaviour<DayNightSwitcher>.Instance.IsDay && IsAnimatorIdle() &&
                cannotShowHighlightTimer <= 0f)
            {
                SetPointing(ActivityID.Sleeping.CheckIfCanPerform());
            }
            else
            {
                SetPointing(false);
            }
        }

        private void SetPointing(bool pointing)
        {
            // Acts only on a change, so calling it every frame does not re-point or re-hide the
            // hand.
            if (isPointing == pointing)
            {
                return;
            }

            isPointing = pointing;

            if (isPointing)
            {
                SingletonBehaviour<HandOverlay>.Instance.PointAt(SingletonBehaviour<SleepingArea>.Instance.NightStand,
                                                                 HandAnimation.Click,
                                                                 0f,
                                                                 -200f,
                                                                 null);
            }
            else
            {
                SingletonBehaviour<HandOverlay>.Instance.Hide();
            }

            SingletonBehaviour<SleepingArea>.Instance.NightStand.SetHighlight(isPointing);
        }

        void IOnWindowShow.OnWindowShow()
        {
            isHidden = false;

            SingletonBehaviour<SleepingArea>.Instance.ResetState();
            cannotShowHighlightTimer = 1f;
            isPointing = false;
            SingletonBehaviour<HandOverlay>.Instance.Hide();

            // The Sleeping animator flag is true at night; the same assignment follows each sleep
            // or wake, reading IsDay after the switch call.
            TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator
                             .SetValue(TamagotchiAnimatorParameters.Sleeping, !SingletonBehaviour<DayNightSwitcher>.Instance.IsDay);

            if (SingletonBehaviour<DayNightSwitcher>.Instance.IsDay)
            {
                SingletonBehaviour<SleepingArea>.Instance.SetBedState(BedState.OpenSitting);
                TamagotchiVisuals.ActiveTamagotchiVisual.Instance.PlayAnimation(TamagotchiAnimatorStates.SleepingStart);
                VisualEffectsSpawner.EnableVisualEffects();
            }
            else
            {
                SingletonBehaviour<SleepingArea>.Instance.SetBedState(BedState.OpenSleeping);
                TamagotchiVisuals.ActiveTamagotchiVisual.Instance.PlayAnimation(TamagotchiAnimatorStates.SleepingSleep);
                VisualEffectsSpawner.DisableVisualEffects();
            }

            // Removed again in OnWindowHide.
            SingletonBehaviour<SleepingArea>.Instance.NightStand.OnClickEvent += OnNightStandClick;
        }

        private void OnNightStandClick()
        {
            if (SingletonBehaviour<DayNightSwitcher>.Instance.IsDay)
            {
                GoToSleep();
            }
            else
            {
                // While the sleeping tutorial is active, a night-time tap does not wake the
                // tamagotchi, but the cooldown and animator flag are still refreshed.
                if (TutorialID.Sleeping.IsActive)
                {
                    return;
                }

                WakeUp();
            }

            cannotShowHighlightTimer = cannotShowHightlightDuration;

            TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator
                             .SetValue(TamagotchiAnimatorParameters.Sleeping, !SingletonBehaviour<DayNightSwitcher>.Instance.IsDay);
        }

        public void GoToSleep()
        {
            // Three guards in order: the tamagotchi must be idle, it must be day, and the activity
            // must be allowed. Only the last guard plays a reject.
            if (!IsAnimatorIdle())
            {
                return;
            }

            if (!SingletonBehaviour<DayNightSwitcher>.Instance.IsDay)
            {
                return;
            }

            if (!ActivityID.Sleeping.CheckIfCanPerform())
            {
                TamagotchiAnimatorParameters.SleepingReject.Set();
                return;
            }

            SingletonBehaviour<SleepingArea>.Instance.SetBedState(BedState.OpenSleeping);
            SingletonBehaviour<DayNightSwitcher>.Instance.SwitchToNight();
            SingletonBehaviour<HandOverlay>.Instance.Hide();
            VisualEffectsSpawner.DisableVisualEffects();
            cannotShowHighlightTimer = cannotShowHightlightDuration;

            TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator
                             .SetValue(TamagotchiAnimatorParameters.Sleeping, !SingletonBehaviour<DayNightSwitcher>.Instance.IsDay);
        }

        /// <summary>
        /// Does nothing during the day; RecoverSleepinessButton also calls it.
        /// </summary>
        public void WakeUp()
        {
            if (SingletonBehaviour<DayNightSwitcher>.Instance.IsDay)
            {
                return;
            }

            SingletonBehaviour<SleepingArea>.Instance.SetBedState(BedState.OpenSitting);
            SingletonBehaviour<DayNightSwitcher>.Instance.SwitchToDay();
            VisualEffectsSpawner.EnableVisualEffects();
            cannotShowHighlightTimer = cannotShowHightlightDuration;

            TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator
                             .SetValue(TamagotchiAnimatorParameters.Sleeping, !SingletonBehaviour<DayNightSwitcher>.Instance.IsDay);
        }

        private bool IsAnimatorIdle()
        {
            // Without an active visual or animator, the tamagotchi counts as idle so the guards do
            // not block.
            if (TamagotchiVisuals.ActiveTamagotchiVisual.Instance == null ||
                TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator == null)
            {
                return true;
            }

            return TamagotchiVisuals.ActiveTamagotchiVisual.Instance.Animator
                                  .GetCurrentAnimatorStateInfo(0)
                                  .IsTag(IDLE_STATE_TAG);
        }

        void IOnWindowHidden.OnWindowHidden()
        {
            if (SingletonBehaviour<SleepingArea>.Instance != null)
            {
                // The bed is closed only when the sleeping area still exists.
                SingletonBehaviour<SleepingArea>.Instance.SetBedState(BedState.Closed);
            }

            VisualEffectsSpawner.EnableVisualEffects();
        }

        /// <summary>
        /// Shows without animation; the callback runs at once.
        /// </summary>
        public override void Show(Action onCompleteCallback)
        {
            onCompleteCallback.Invoke();
        }

        public override void Hide(bool instantly, Action onCompleteCallback = null)
        {
            if (instantly)
            {
                onCompleteCallback?.Invoke();
                return;
            }

            // An animated hide at night switches to day and delays the callback by 0.75 s; instant
            // hides and daytime hides complete immediately.
            if (!SingletonBehaviour<DayNightSwitcher>.Instance.IsDay)
            {
                SingletonBehaviour<DayNightSwitcher>.Instance.SwitchToDay();

                if (onCompleteCallback != null)
                {
                    Routine.WaitForSeconds(0.75f, onCompleteCallback);
                }
            }
            else
            {
                onCompleteCallback?.Invoke();
            }
        }

        void IOnWindowHide.OnWindowHide()
        {
            isHidden = true;

            SingletonBehaviour<HandOverlay>.Instance.Hide();
            if (SingletonBehaviour<SleepingArea>.Instance != null)
            {
                SingletonBehaviour<SleepingArea>.Instance.NightStand.OnClickEvent -= OnNightStandClick;
            }
        }
    }
}
