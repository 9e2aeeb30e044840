/*
 * Shows the played minigame's display name, hidden by zero alpha and revealed by a 0.3 second
 * fade-in.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class MinigameTitleScoreItemGUI : ScoreItemGUIBase
    {
        [SerializeField] private StyledText minigameTitleStyledText = null;

        protected override IEnumerator ShowEnumeratorInternal()
        {
            yield return this.minigameTitleStyledText.DOFadeIn(0.3f).WaitForCompletionEnumerator();
        }

        public override void Setup()
        {
            // The name is read from the window, which Show fills in before it calls Setup.
            this.minigameTitleStyledText.Text = SingletonBehaviour<MinigameScoreWindow>.Instance.MinigameID.DisplayName;
        }

        protected override void HideInternal()
        {
            this.minigameTitleStyledText.Alpha = 0f;
        }
    }
}
