/*
 * Shows the coins earned in the last minigame on the score screen. Showing counts the number up
 * from zero to the window's CoinCount over one second while the coin icon shakes, then fades in
 * the coin doubler options. Setup shows whether the doubler is owned, and places and sizes this
 * panel by whether the daily challenge row will be visible. A successful doubler purchase re-runs
 * Setup, credits the same coin count a second time and counts the text up again. The coinCount
 * field holds the total the text settles on, shared by both count-ups.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Services;
using Pelsara.Localizations;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.General;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Store;
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class CoinCountScoreItemGUI : ScoreItemGUIBase
    {
        [SerializeField] private StyledText coinCountStyledText = null;
        [SerializeField] private GameObject coinDoublerActiveGameObject = null;
        [SerializeField] private GameObject coinDoublerInactiveGameObject = null;
        [SerializeField] private RectTransform coinIconRectTransform = null;
        [SerializeField] private CanvasGroup coinDoublerOptionsCanvasGroup = null;
        [SerializeField] private StoreItemGUI coinDoublerStoreItemGUI = null;
        [SerializeField] private AudioKeyReference coinsAudio = null;
        /// <summary>
        /// Layout used when the daily challenge row is visible; the two "without" values below are
        /// used when it is hidden. Only the Y position and height change, and the width is kept.
        /// </summary>
        [SerializeField] private float withChallengePositionY = 1048;
        [SerializeField] private float withChallengeSizeY = 734;
        [SerializeField] private float withoutChallengeSizeY = 484;
        [SerializeField] private float withoutChallengePositionY = 923;

        /// <summary>
        /// Filled on first use of the RectTransform property, so the cast runs once.
        /// </summary>
        private RectTransform cachedRectTransform = null;
        private int coinCount = 0;
        private Tweener coinShakeTween = null;
        private RectTransform RectTransform
        {
            get
            {
                if (this.cachedRectTransform == null)
                {
                    // Throws InvalidCastException if this object has a plain Transform instead of
                    // a RectTransform.
                    this.cachedRectTransform = (RectTransform)this.transform;
                }
                return this.cachedRectTransform;
            }
        }

        private void Awake()
        {
            // Subscribed for the object's whole lifetime and removed in OnDestroy, so the store
            // item's event no longer points at a destroyed component.
            this.coinDoublerStoreItemGUI.OnPurchaseSuccessfulEvent += this.OnPurchaseFinished;
        }

        private void OnDestroy()
        {
            this.coinDoublerStoreItemGUI.OnPurchaseSuccessfulEvent -= this.OnPurchaseFinished;
        }

        protected override void HideInternal()
        {
            // Resets the text to "00" so the count-up starts from a blank total. The options are
            // hidden by alpha only, and the show sequence fades them back.
            this.coinCountStyledText.Text = CoinCountScoreItemGUI.FormatCoinCount(0);
            this.coinDoublerOptionsCanvasGroup.alpha = 0f;
        }

        /// <summary>
        /// Pads to at least two digits: 5 becomes "05", 0 becomes "00" and 123 stays "123".
        /// </summary>
        private static string FormatCoinCount(int coinCount)
        {
            return coinCount.ToString("00");
        }

        protected override IEnumerator ShowEnumeratorInternal()
        {
            // Starts each show from zero, even if an earlier purchase raised the total.
            this.coinCount = 0;

            // Plays the coin sound only when coins were earned, so a zero-coin run is silent.
            if (SingletonBehaviour<MinigameScoreWindow>.Instance.CoinCount > 0)
            {
                this.coinsAudio.Play(this);
            }
            // Waits for the count to finish, so the doubler options appear only after the final
            // number shows.
            yield return this.AddCoinsEnumerator(SingletonBehaviour<MinigameScoreWindow>.Instance.CoinCount);
            // The fade is not awaited, so this item counts as shown as soon as the fade starts.
            this.coinDoublerOptionsCanvasGroup.DOFade(1f, 0.5f);
        }

        private IEnumerator AddCoinsEnumerator(int coinAddCount)
        {
            // Tweens the displayed number from the current total to the new one over one second,
            // formatting each step. For example, a total of 12 and an add of 12 runs the text from
            // "12" to "24". OnUpdate fires every frame of the tween.
            yield return this.coinCountStyledText.DONumber(this.coinCount, this.coinCount + coinAddCount, 1f, CoinCountScoreItemGUI.FormatCoinCount).OnUpdate(this.OnCoinCountTweenUpdate).WaitForCompletionEnumerator();
            // The field changes only after the tween completes, so it always matches the number
            // the text ends on.
            this.coinCount += coinAddCount;
        }

        private void OnCoinCountTweenUpdate()
        {
            // Skips frames while a shake is still playing, so the icon shakes in repeated 0.2
            // second bursts instead of restarting every frame.
            if (this.coinShakeTween != null && this.coinShakeTween.IsPlaying())
            {
                return;
            }
            // Rotates around Z only, up to 10 degrees, with 10 vibrations and 90 degrees of
            // randomness.
            this.coinShakeTween = this.coinIconRectTransform.DOShakeRotation(0.2f, new Vector3(0f, 0f, 10f), 10, 90f);
        }

        public override void Setup()
        {
            this.coinDoublerStoreItemGUI.Initialize(StoreItem.CoinDoubler);
            bool isCoinDoublerOwned = StoreItem.CoinDoubler.IsOwned;
            this.coinDoublerInactiveGameObject.SetActive(!isCoinDoublerOwned);
            this.coinDoublerActiveGameObject.SetActive(isCoinDoublerOwned);

            MTF.Objectives.MinigameObjective minigameObjective = Services.DailyChallengeService.CurrentObjective;
            // The row is hidden when there is no objective, when it belongs to another minigame,
            // or when it is already complete. This is the same test DailyChallengeScoreItemGUI
            // uses to hide itself, so the two must stay in step.
            bool isChallengeRowHidden = minigameObjective == null || minigameObjective.MinigameID != SingletonBehaviour<MinigameScoreWindow>.Instance.MinigameID || minigameObjective.IsComplete; 
            if (!isChallengeRowHidden)
            {
                this.RectTransform.anchoredPosition = new Vector2(0, this.withChallengePositionY);
                this.RectTransform.sizeDelta = new Vector2(this.RectTransform.sizeDelta.x, this.withChallengeSizeY);
            }
            else
            {
                this.RectTransform.anchoredPosition = new Vector2(0, this.withoutChallengePositionY);
                this.RectTransform.sizeDelta = new Vector2(this.RectTransform.sizeDelta.x, this.withoutChallengeSizeY);
            }
        }

        /// <summary>
        /// Setup refreshes the owned and not-owned indicators. The coins are added to the currency
        /// a second time, and the count-up continues from the current total. For example, "24" with
        /// 24 earned runs to "48".
        /// </summary>
        private void OnPurchaseFinished()
        {
            this.Setup();
            CurrencyID.Coins.Add(SingletonBehaviour<MinigameScoreWindow>.Instance.CoinCount);
            Routine.Start(this.AddCoinsEnumerator(SingletonBehaviour<MinigameScoreWindow>.Instance.CoinCount));
        }
    }
}
