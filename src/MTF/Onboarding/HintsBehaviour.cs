/*
 * Base for components that show a hint image in the thinking bubble while their window is shown.
 * Showing the window starts a routine. The routine polls once per frame until the subclass's
 * CheckConditions and GetHintTexture pass every check, shows the texture for ShowDuration, waits
 * ShowDuration plus ShowInterval, and repeats. Hiding the window hides the bubble and stops the
 * routine. Check helpers clear a shared flag when they fail, and in the editor or with the tweak
 * panel open they also append a checklist line to status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Activities.Bathing;
using Pelsara.MTF.UI.Onboarding;
using UnityEngine;

namespace Pelsara.MTF.Onboarding
{
    [TweakableClass("General")]
    public abstract class HintsBehaviour : MonoBehaviour, IOnWindowShow, IOnWindowHide
    {
        /// <summary>
        /// Checklist text shown through the tweak panel. It is cleared and rebuilt on every poll.
        /// </summary>
        [TweakableField] private string status;

        /// <summary>
        /// Set to true before each poll. Any failed check sets it to false, and nothing sets it
        /// back to true until the next poll.
        /// </summary>
        private bool hintConditionsMet;
        private Routine showHintsRoutine;
        private ILoadableTexture lastHintTexture;
        /// <summary>
        /// UTC time when lastHintTexture last changed. It starts at the default DateTime, so the
        /// first consistency comparison always exceeds ConsistencyDuration.
        /// </summary>
        private DateTime lastHintTime;
        private ILoadableTexture nextHintTexture;

        void IOnWindowShow.OnWindowShow()
        {
            showHintsRoutine = Routine.Start(ShowHintsEnumerator());
        }

        void IOnWindowHide.OnWindowHide()
        {
            ThinkingBubbleOverlay.Instance.Hide();
            if (showHintsRoutine != null)
            {
                showHintsRoutine.Stop();
                showHintsRoutine = null;
            }
        }

        private static IEnumerator WaitForNextHint()
        {
            // With ShowDuration 3 and ShowInterval 2, the next poll starts 5 seconds after the
            // bubble appears, leaving 2 seconds with no bubble.
            var timer = GeneralSheet.Hints.ShowDuration + GeneralSheet.Hints.ShowInterval;
            while (timer > 0)
            {
                // Time.deltaTime is scaled time, so the time scale stretches or shrinks this wait.
                timer -= Time.deltaTime;
                yield return null;
            }
        }

        private IEnumerator ShowHintsEnumerator()
        {
            SetStatus("Startup...");

            while (true)
            {
                yield return CheckConditionsEnumerator();
                if (nextHintTexture == null)
                {
                    continue;
                }

                ThinkingBubbleOverlay.Instance.Show(nextHintTexture.GetTextureInstantly(),
                    GeneralSheet.Hints.ShowDuration);

                // This is a reference comparison. Repeating the same texture keeps the original
                // time, so repeats do not extend the consistency window.
                if (lastHintTexture != nextHintTexture)
                {
                    lastHintTime = DateTime.UtcNow;
                    lastHintTexture = nextHintTexture;
                }

                yield return WaitForNextHint();
            }
        }

        private void SetStatus(string status)
        {
            this.status = status;
        }

        private IEnumerator CheckConditionsEnumerator()
        {
            // Both values are reset so that a failed pass never leaves a stale texture behind.
            nextHintTexture = null;
            hintConditionsMet = false;

            while (!hintConditionsMet)
            {
                // The routine yields before every evaluation, including the first, so at least one
                // frame passes each time.
                yield return null;
                hintConditionsMet = true;

                SetStatus(string.Empty);
                CheckConditions();
                
                // GetHintTexture runs only after the base conditions pass, so subclasses can rely
                // on them, for example that a career path exists.
                if (!hintConditionsMet)
                {
                    continue;
                }
                
                nextHintTexture = GetHintTexture();
                    
                CheckIsNotNull("Hint texture", nextHintTexture);

                // Once ConsistencyDuration has passed since the last new hint, that hint is
                // forgotten and any texture is accepted. Until then, a new pick must equal the
                // last texture, so subclasses that pick at random are re-rolled each frame until
                // they repeat the same hint.
                if ((DateTime.UtcNow - lastHintTime).TotalSeconds > GeneralSheet.Hints.ConsistencyDuration)
                {
                    lastHintTexture = null;
                }

                if (lastHintTexture != null)
                {
                    CheckEquals("Last hint texture", nextHintTexture, lastHintTexture);
                }
            }
        }

        protected abstract ILoadableTexture GetHintTexture();

        protected abstract void CheckConditions();

        /// <summary>
        /// This passes null as the expected value with inversion on, so the check succeeds only
        /// when the value is not null.
        /// </summary>
        protected void CheckIsNotNull<T>(string description, T value) where T : class
        {
            CheckEquals(description, value, null, true);
        }

        protected void CheckIsNull<T>(string description, T value) where T : class
        {
            CheckEquals(description, value, null);
        }

        protected void CheckIsTrue(string description, bool value)
        {
            CheckEquals(description, value, true);
        }

        protected void CheckIsFalse(string description, bool value)
        {
            CheckEquals(description, value, false);
        }

        protected void CheckEquals<T>(string description, T value, T expected)
        {
            CheckEquals(description, value, expected, false);
        }

        protected void CheckNotEquals<T>(string description, T value, T expected)
        {
            CheckEquals(description, value, expected, true);
        }

        /// <summary>
        /// The default equality comparer gives the result, and invert flips it. For CheckNotEquals
        /// with equal values, equality is true and !invert is false, so the check fails. This
        /// method only ever clears the flag, so one failure holds for the whole pass. The status
        /// line reads "[x] description: value" or "[_] ...", and bool values are left out.
        /// </summary>
        private void CheckEquals<T>(string description, T value, T expected, bool invert)
        {
            var valueEqualsToExpected = EqualityComparer<T>.Default.Equals(value, expected) == !invert;
            if (!valueEqualsToExpected)
            {
                hintConditionsMet = false;
            }

            if (!ShouldCreateStatus())
            {
                return;
            }

            status += "[" + (valueEqualsToExpected ? "x" : "_") + "] " + description;
            if (typeof(T) != typeof(bool))
            {
                status += ": " + value;
            }

            status += "\n";
        }

        private static bool ShouldCreateStatus()
        {
            // && binds tighter than ||, so status is always built in the editor, and otherwise
            // only in builds that have a tweak panel which is open.
            return Application.isEditor || TweakPanel.BuildHasTweakPanel && TweakPanel.IsOpen;
        }

        /// <summary>
        /// Shared food preconditions: eating can be performed, the eating activity's stat value is
        /// not above MaximumHungerValue, and the dinner room window is shown.
        /// </summary>
        protected void CheckFoodConditions()
        {
            var eatingActivity = ActivityID.Eating;
            
            CheckIsTrue("Can perform", eatingActivity.CheckIfCanPerform());
            CheckIsFalse("Has max hunger value",
                eatingActivity.StatType.Value > GeneralSheet.Hints.MaximumHungerValue);
            CheckEquals("DinnerRoom window state", WindowID.RoomWindowIDs.DinnerRoom.Window.State,
                WindowState.Shown);
        }

        /// <summary>
        /// Each stat type except allowStatType must be unable to telegraph. A null allowStatType
        /// exempts none, because no stat type equals null.
        /// </summary>
        protected void CheckIsTelegraphing(StatType allowStatType = null)
        {
            for (var i = 0; i < StatType.Values.Count; i++)
            {
                var statType = StatType.Values[i];
                if (statType == allowStatType)
                {
                    continue;
                }

                var description = "Is not telegraphing";
                // The stat name is concatenated only while status is being built, which saves
                // string work in other builds.
                if (ShouldCreateStatus())
                {
                    description += " " + statType;
                }
                
                CheckIsFalse(description, statType.CanTelegraph);
            }
        }
    }
}
