/*
 * Shows the row of three buttons below the score: arcade, game activities and replay. Click
 * handlers are attached when the window initializes and removed on destroy. Replay restarts at
 * once if the Playing activity can be performed. Otherwise it shows a watch-ad dialog to refill
 * sleepiness and restarts only if that dialog reports success. Showing pops the buttons in one
 * after another.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.MTF.Activities;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Ads;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class InteractionOptionsScoreItemGUI : ScoreItemGUIBase, Framework.UserInterface.IOnWindowInitialized
    {
        [SerializeField] private IconGenericButtonSubPrefab arcadeButtonSubPrefab = null;
        [SerializeField] private IconGenericButtonSubPrefab gameActivitiesButtonSubPrefab = null;
        [SerializeField] private IconGenericButtonSubPrefab replayButtonSubPrefab = null;

        void Framework.UserInterface.IOnWindowInitialized.OnWindowInitialized(Framework.UserInterface.Window window)
        {
            // The handlers go on the spawned button instances, so the sub-prefabs must already be
            // instantiated when the window initializes.
            this.arcadeButtonSubPrefab.Instance.OnClickEvent += this.ArcadeButtonOnClick;
            this.gameActivitiesButtonSubPrefab.Instance.OnClickEvent += this.GameActivitiesButtonOnClick;
            this.replayButtonSubPrefab.Instance.OnClickEvent += this.ReplayButtonOnClick;

        }

        void OnDestroy()
        {
            this.arcadeButtonSubPrefab.Instance.OnClickEvent -= this.ArcadeButtonOnClick;
            this.gameActivitiesButtonSubPrefab.Instance.OnClickEvent -= this.GameActivitiesButtonOnClick;
            this.replayButtonSubPrefab.Instance.OnClickEvent -= this.ReplayButtonOnClick;
        }

        private void ReplayButtonOnClick()
        {
            // When the activity cannot be performed, the restart waits for the ad dialog's result.
            if (!ActivityID.Playing.CheckIfCanPerform())
            {
                SingletonBehaviour<WatchAdDialogWindow>.Instance.ShowRefillSleepinessForGame(this.AfterAdDialog);
                return;
            }
            SingletonBehaviour<MinigameScoreWindow>.Instance.RestartMinigame();
        }

        /// <summary>
        /// A failed or cancelled dialog leaves the score screen open.
        /// </summary>
        private void AfterAdDialog(bool success)
        {
            if (!success)
            {
                return;
            }
            SingletonBehaviour<MinigameScoreWindow>.Instance.RestartMinigame();
        }

        private void GameActivitiesButtonOnClick()
        {
        }

        /// <summary>
        /// Closing through the window also deactivates the Playing activity. Replay skips that
        /// step.
        /// </summary>
        private void ArcadeButtonOnClick()
        {
            SingletonBehaviour<MinigameScoreWindow>.Instance.Close();
        }

        protected override void HideInternal()
        {
            // A zero scale hides each button while keeping it active, so the show animation can
            // grow it.
            this.arcadeButtonSubPrefab.Instance.transform.localScale = Vector3.zero;
            this.gameActivitiesButtonSubPrefab.Instance.transform.localScale = Vector3.zero;
            this.replayButtonSubPrefab.Instance.transform.localScale = Vector3.zero;
        }

        protected override IEnumerator ShowEnumeratorInternal()
        {
            // Each button grows over 0.5 seconds, starting 0.25 seconds after the one before. The
            // final wait ends the item at 0.75 seconds, so the next item starts while the replay
            // button still has 0.25 seconds of bounce left.
            this.arcadeButtonSubPrefab.Instance.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBounce);
            yield return new WaitForSeconds(0.25f);
            this.gameActivitiesButtonSubPrefab.Instance.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBounce);
            yield return new WaitForSeconds(0.25f);
            this.replayButtonSubPrefab.Instance.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBounce);
            yield return new WaitForSeconds(0.25f);
        }

        public override void Setup()
        {
        }
    }
}
