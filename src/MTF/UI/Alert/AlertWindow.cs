/*
 * Singleton alert dialog for errors, plain messages, yes/no questions and button-less waiting
 * notices. Each public variant sets which buttons are visible, then the shared private Show sets
 * texts and stores the confirm and cancel actions before opening. A button click records which
 * action to run and closes the window; that action is dispatched only from OnWindowHidden, after
 * the window has finished hiding.
 */
using System;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using Pelsara.Framework.Routines;

namespace Pelsara.MTF.UI.Alert
{
    public class AlertWindow : SingletonWindow<AlertWindow>, IOnWindowHidden, IOnWindowBackPressed
    {
        [SerializeField]
        private StyledText titleText;
        [SerializeField]
        private StyledText messageText;
        [SerializeField]
        private IconGenericButtonSubPrefab confirmButtonSubPrefab;
        [SerializeField]
        private IconGenericButtonSubPrefab cancelButtonSubPrefab;
        [SerializeField]
        private GameObject buttonsGameObject;
        
        private System.Action onConfirmAction;
        private System.Action onCancelAction;
        /// <summary>
        /// Chosen by the button clicked and held until the window is hidden; stays null when the
        /// window closes any other way, so no action runs.
        /// </summary>
        private System.Action targetAction;

        private Routine animationRoutine;
        
        protected override void Awake()
        {
            base.Awake();
            
            confirmButtonSubPrefab.OnClickEvent += OnClickConfirm;
            cancelButtonSubPrefab.OnClickEvent += OnClickCancel;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            confirmButtonSubPrefab.OnClickEvent -= OnClickConfirm;
            cancelButtonSubPrefab.OnClickEvent -= OnClickCancel;
        }

        private void OnClickCancel()
        {
            targetAction = onCancelAction;
            Window.Close();
        }

        private void OnClickConfirm()
        {
            targetAction = onConfirmAction;
            Window.Close();
        }

        public void ShowError(LocalizationKey messageKey, System.Action onClose = null)
        {
            // Errors always carry the general error title and a single confirm button whose action
            // is onClose.
            ShowMessage(LocalizationKeys.GeneralError.Localized, messageKey.Localized, onClose);
        }

        public void ShowError(string message, System.Action onClose = null)
        {
            ShowMessage(LocalizationKeys.GeneralError.Localized, message, onClose);
        }
        
        public void ShowWaitingMessage(string targetTitle, string targetMessage)
        {
            // With buttons hidden the player cannot dismiss the alert and back presses are
            // ignored; it closes only through Close.
            buttonsGameObject.SetActive(false);
            Show(targetTitle, targetMessage, null, null);
        }

        public void Close()
        {
            // Closing here leaves targetAction unset, so neither stored action fires.
            Window.Close();
        }

        public void ShowMessage(string targetTitle, string targetMessage, System.Action targetOnConfirmAction)
        {
            buttonsGameObject.SetActive(true);
            // The cancel button is hidden for messages, while buttonsGameObject is reactivated in
            // case a waiting message hid it.
            cancelButtonSubPrefab.gameObject.SetActive(false);
            Show(targetTitle, targetMessage, targetOnConfirmAction, null);
        }

        public void ShowQuestion(string targetTitle, string targetMessage, System.Action targetOnConfirmAction, System.Action targetOnCancelAction = null)
        {
            buttonsGameObject.SetActive(true);
            cancelButtonSubPrefab.gameObject.SetActive(true);
            Show(targetTitle, targetMessage, targetOnConfirmAction, targetOnCancelAction);
        }

        private void Show(string targetTitle, string targetMessage, System.Action targetOnConfirmAction, System.Action targetOnCancelAction)
        {
            titleText.Text = targetTitle;
            messageText.Text = targetMessage;
            onConfirmAction = targetOnConfirmAction;
            onCancelAction = targetOnCancelAction;

            Window.Open();
        }

        void IOnWindowHidden.OnWindowHidden()
        {
            // Cleared before dispatch so a stale action never fires on the next close, and an
            // action that opens this alert again keeps its new actions.
            System.Action action = targetAction;
            onConfirmAction = null;
            onCancelAction = null;
            targetAction = null;
            action.Dispatch();
        }

        void IOnWindowBackPressed.OnWindowBackPressed()
        {
            // Ignore if no buttons visible.
            if (!buttonsGameObject.activeInHierarchy)
            {
                return;
            }
            // Back press behaves like cancel; for a plain message the cancel action is null, so
            // the alert just closes without running the confirm action.
            OnClickCancel();
        }
    }
}
