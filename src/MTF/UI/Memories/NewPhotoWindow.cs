/*
 * A singleton window that presents a newly taken photo for a memorable moment, with share, retry
 * and continue buttons. Open stores the photo on the moment and keeps the texture and both
 * callbacks on the instance, then opens the window. The window's show handler then fills in the
 * description and the photo. Retry and continue only call back to whoever opened the window, and
 * back acts as retry.
 */
using System;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.Memories;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Memories
{
    public class NewPhotoWindow : SingletonWindow<NewPhotoWindow>, IOnWindowShow, IOnWindowBackPressed
    {
        [SerializeField]
        private GameObject poloroidPhoto;
        
        [SerializeField]
        private RawImage photoRawImage;
        
        [SerializeField]
        private GenericButtonSubprefab shareButton;
        
        [SerializeField]
        private GenericButtonSubprefab retryButton;
        
        [SerializeField]
        private GenericButtonSubprefab continueButtonSubPrefab;
        
        [SerializeField]
        private ParticleSystem newMomentParticleSystem;
        
        [SerializeField]
        private StyledText memorableMomentDescriptionStyledText;

        private MemorableMoment memorableMoment;
        private Action onContinueCallback;
        private Action onRetryCallback;
        private Texture2D photoTexture;

        protected override void OnWindowInitialized()
        {
            base.OnWindowInitialized();

            shareButton.OnClickEvent += OnShareClicked;
            retryButton.OnClickEvent += OnRetryClicked;
            continueButtonSubPrefab.OnClickEvent += OnContinueClicked;
        }

        void IOnWindowShow.OnWindowShow()
        {
            memorableMomentDescriptionStyledText.Text = memorableMoment.Description;
            // Particles appear only for a moment that is not yet complete.
            newMomentParticleSystem.gameObject.SetActive(!memorableMoment.IsComplete);
            
            photoRawImage.texture = photoTexture;
            poloroidPhoto.gameObject.SetActive(true);
        }

        void IOnWindowBackPressed.OnWindowBackPressed()
        {
            OnRetryClicked();
        }

        private void OnShareClicked()
        {
            memorableMoment.Share(photoTexture);
        }

        private void OnRetryClicked()
        {
            // The callbacks are set only by Open, so the buttons expect the window to have been
            // opened through it.
            onRetryCallback.Invoke();
        }

        private void OnContinueClicked()
        {
            onContinueCallback.Invoke();
        }

        public static void Open(MemorableMoment memorableMoment, Texture2D photoTexture, Action onContinueCallback, Action onRetryCallback)
        {
            Instance.memorableMoment = memorableMoment;
            // The photo is stored on the moment before the window opens, so it is kept whether the
            // player then continues or retries.
            memorableMoment.StorePhoto(photoTexture);
            Instance.photoTexture = photoTexture;
            Instance.onContinueCallback = onContinueCallback;
            Instance.onRetryCallback = onRetryCallback;
            
            // The fields are assigned first because the show handler reads them when the window
            // opens.
            Instance.Window.Open();
        }

        public static void Close()
        {
            Instance.Window.Close(true);
        }
    }
}
