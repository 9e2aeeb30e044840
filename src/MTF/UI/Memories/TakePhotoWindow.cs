/*
 * Lets the player frame a memorable moment through a draggable camera and capture the area under
 * the photo frame as a texture. Open moves the camera to the moment's position, points drag input
 * at that position's interaction receiver and stores the callback. Taking a photo or closing
 * reports back through that callback. Dragging plays a sound, which is stopped when the photo is
 * taken.
 */
using Pelsara.Framework.Audio;
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.Utilities;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Camera.Interaction;
using Pelsara.MTF.Gameplay.Photos;
using Pelsara.MTF.General;
using Pelsara.MTF.Memories;
using Pelsara.MTF.UI.Generic;
using System;
using UnityEngine;

namespace Pelsara.MTF.UI.Memories
{
	[RequireComponent(typeof(Window))]
	public class TakePhotoWindow : SingletonWindow<TakePhotoWindow>, IOnWindowBackPressed
	{
		#region Unity Inspector
		[SerializeField]
		private DragCameraController dragCameraController;

		[SerializeField]
		private StyledText titleText;

		[SerializeField]
		private GenericButtonSubprefab takePhotoButton;
		[SerializeField]
		private GenericButtonSubprefab closeButton;

		[SerializeField]
		private RectTransform photoFrameTransform;

		[SerializeField]
		private AudioKeyReference dragAudio;
		#endregion

		private AudioPlayer dragAudioPlayer;

		/// <summary>
		/// Called with true and the captured texture after a photo, or with false and null when
		/// closed.
		/// </summary>
		private Action<bool, Texture2D> onClose;

		protected override void OnWindowInitialized()
		{
			base.OnWindowInitialized();

			takePhotoButton.OnClickEvent += OnTakePhotoClick;
			closeButton.OnClickEvent += OnCloseButtonClick;
			dragCameraController.OnDragEvent += OnCameraDrag;
		}

		private void OnTakePhotoClick()
		{
			// The frame's screen rectangle bounds the capture.
			Rect rect = photoFrameTransform.RectTransformToScreenRect();
			Texture2D photo = TexturePhotoService.Instance.MakePhoto(rect);

			if (dragAudioPlayer != null)
			{
				dragAudioPlayer.Stop();
			}
			
			// The window stays open here; only the close path closes it.
			onClose(true, photo);
		}
		
		void IOnWindowBackPressed.OnWindowBackPressed()
		{
			// Back only closes when the close button is showing, which Open allows just for
			// completed moments.
			if (closeButton.gameObject.activeInHierarchy)
			{
				OnCloseButtonClick();
			}
		}

		private void OnCloseButtonClick()
		{
			onClose(false, null);
			Window.Close(true);
		}

		public void Open(MemorableMoment memorableMoment, Action<bool, Texture2D> onClose)
		{
			this.onClose = onClose;

			closeButton.gameObject.SetActive(memorableMoment.IsComplete);

			Services.CameraController.MoveToCameraPosition(memorableMoment.CameraPosition, CameraMovementType.Interpolate);
			dragCameraController.SetAndUpdateCameraInteractionReceiver(memorableMoment.CameraPosition.GetComponent<ICameraInteractionReceiver>());
			titleText.Text = memorableMoment.Description;
			Window.Open();
		}

		private void OnCameraDrag()
		{
			// Starts the sound only if none is playing, so continuous dragging does not stack
			// players.
			if (dragAudioPlayer == null || !dragAudioPlayer.IsPlaying)
			{
				dragAudioPlayer = dragAudio.Play(this);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			takePhotoButton.OnClickEvent -= OnTakePhotoClick;
			closeButton.OnClickEvent -= OnCloseButtonClick;
			dragCameraController.OnDragEvent -= OnCameraDrag;
		}
	}
}
