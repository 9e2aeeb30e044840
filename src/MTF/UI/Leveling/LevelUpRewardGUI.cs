/*
 * Runs the first level-up screen as a coroutine: it fills in the title and the new level, scales
 * the object in, waits on the shared tap-to-continue window, dispatches the continue event, then
 * scales out and deactivates. A caller that yields on ShowEnumerator resumes only once the screen
 * is hidden.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.WaitForTap;
using UnityEngine;

namespace Pelsara.MTF.UI.Leveling
{
    /// <summary>
    /// The first screen of the level-up sequence: it pops in with the player's new level, waits for
    /// a tap and goes again.
    /// </summary>
    public class LevelUpRewardGUI : MonoBehaviour
    {
        [SerializeField] private StyledText titleText;
        [SerializeField] private StyledText levelText;

        public IEnumerator ShowEnumerator()
        {
            titleText.Text = LocalizationKeys.LevelUpLevelUp.Localized;
            levelText.Text = LocalizationKeys.LevelUpYouBecomeLevel.FormatLocalized(PlayerData.Instance.DisplayLevel);

            gameObject.SetActive(true);
            // Starting from zero scale lets OutBack grow the screen from nothing and overshoot
            // slightly before settling at 1.
            transform.localScale = Vector3.zero;
            yield return transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack).WaitForCompletionEnumerator();

            yield return SingletonBehaviour<WaitForTapWindow>.Instance.ShowAndWaitForTap();
            // Fires after the tap window has fully hidden and before the scale-out starts.
            Events.Game.LevelUp.OnTapToContinue.Dispatch();

            yield return transform.DOScale(0f, 0.25f).SetEase(Ease.InBack).WaitForCompletionEnumerator();
            // Deactivating only after the scale-out finishes keeps the shrink visible.
            gameObject.SetActive(false);
        }
    }
}
