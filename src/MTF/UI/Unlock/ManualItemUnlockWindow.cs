using System;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Activities;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.Unlocking;
using UnityEngine;

namespace Pelsara.MTF.UI.Unlock
{
    /// <summary>
    /// Tells why an item is locked and offers to unlock it at once for its skip cost.
    /// </summary>
    public class ManualItemUnlockWindow : SingletonWindow<ManualItemUnlockWindow>
    {
        [SerializeField]
        private StyledText titleText;

        [SerializeField]
        private StyledText messageText;

        [SerializeField]
        private PriceButtonSubPrefab skipButton;

        [SerializeField]
        private GenericButtonSubprefab closeButton;

        private Price skipCost;
        private ISkippableUnlockable item;
        private Action onDone;

        protected override void OnWindowInitialized()
        {
            base.OnWindowInitialized();
            skipButton.OnClickEvent += OnClickSkip;
            closeButton.OnClickEvent += OnClickClose;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            skipButton.OnClickEvent -= OnClickSkip;
            closeButton.OnClickEvent -= OnClickClose;
        }

        /// <summary>
        /// onDone is called when the window closes, whether the item was unlocked or not.
        /// </summary>
        public void Show(string title, string message, Price skipCost, ISkippableUnlockable item, Action onDone)
        {
            this.skipCost = skipCost;
            this.item = item;
            this.onDone = onDone;
            titleText.Text = title;
            messageText.Text = message;
            skipButton.SetPrice(skipCost);
            Window.Open();
        }

        /// <summary>
        /// Without enough of the currency the player is sent to the store and the window stays.
        /// </summary>
        private void OnClickSkip()
        {
            if (skipCost.CanBePaid && Singleton<PlayerData>.Instance.Currencies.Pay(skipCost))
            {
                Singleton<PlayerData>.Instance.PurchaseUnlock(item);
                Done();
            }
            else
            {
                WindowID.NavigationWindowIDs.Store.Window.Open();
            }
        }

        private void OnClickClose()
        {
            Done();
        }

        private void Done()
        {
            Window.Close(true);
            Action callback = onDone;
            onDone = null;
            if (callback != null)
            {
                callback();
            }
        }
    }
}
