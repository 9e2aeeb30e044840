/*
 * Provides the base for score-screen items. MinigameScoreWindow calls Hide and then Setup on each
 * item, and later runs ShowEnumerator for the items whose ShouldBeDisplayed is true. The isVisible
 * flag makes showing play once per Hide, however often ShowEnumerator runs.
 */
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.MinigameScore
{
    public abstract class ScoreItemGUIBase : MonoBehaviour
    {
        private bool isVisible = false;

        /// <summary>
        /// Items that are always present keep this default. Conditional items override it with a
        /// flag set in Setup.
        /// </summary>
        public virtual bool ShouldBeDisplayed
        {
            get
            {
                return true;
            }
        }

        protected abstract void HideInternal();
        protected abstract IEnumerator ShowEnumeratorInternal();

        public void Hide()
        {
            this.HideInternal();
            this.isVisible = false;
        }

        public IEnumerator ShowEnumerator()
        {
            // The item is already shown since the last Hide, so it returns at once without
            // replaying.
            if (this.isVisible)
            {
                yield break;
            }
            yield return this.ShowEnumeratorInternal();
            this.isVisible = true;
        }

        public abstract void Setup();
    }
}
