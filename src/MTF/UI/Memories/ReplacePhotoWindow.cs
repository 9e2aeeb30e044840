/*
 * Shows a memorable moment's stored photo beside a newly taken one and returns the choice to the
 * caller through one of two callbacks. Open fills the singleton's fields before opening; showing
 * then loads the stored photo so both images can be displayed, and either choice unloads it again.
 */
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.Utilities;
using Pelsara.MTF.UI.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Locals = Pelsara.Localizations.LocalizationKeys;
using Pelsara.MTF.Gameplay.Photos;
using Pelsara.MTF.General;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Memories;

namespace Pelsara.MTF.UI.Memories
{
	public class ReplacePhotoWindow : SingletonWindow<ReplacePhotoWindow>, IOnWindowShow, IOnWindowBackPressed
	{
		#region Unity Inspector
		[SerializeField]
		private RawImage oldPhotoRawImage;
		[SerializeField]
		private RawImage newPhotoRawImage;

		[SerializeField]
		private GenericButtonSubprefab oldButtonSubprefab;
		[SerializeField]
		private GenericButtonSubprefab newButtonSubprefab;
		#endregion

		/// <summary>
		/// Set by Open before each show and read in OnWindowShow.
		/// </summary>
		private MemorableMoment memorableMoment;
		private Texture2D newPhotoTexture;

		private Action OnNewPhotoCallback;
		private Action OnOldPhotoCallback;
		/// <summary>
		/// Loaded on show and unloaded when either photo is chosen.
		/// </summary>
		private StoredPhoto storedPhoto;

		protected override void OnWindowInitialized()
		{
			base.OnWindowInitialized();

			oldButtonSubprefab.OnClickEvent += OnClickOld;
			newButtonSubprefab.OnClickEvent += OnClickNew;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			oldButtonSubprefab.OnClickEvent -= OnClickOld;
			newButtonSubprefab.OnClickEvent -= OnClickNew;
		}

		/// <summary>
		/// Unlike OnClickOld, this does not close the window.
		/// </summary>
		private void OnClickNew()
		{
			storedPhoto.UnloadInstantly();
			OnNewPhotoCallback();
		}
		
		private void OnClickOld()
		{
			storedPhoto.UnloadInstantly();
			OnOldPhotoCallback();
			Window.Close(true);
		}

		void IOnWindowShow.OnWindowShow()
		{
			storedPhoto = memorableMoment.GetPhoto();
			storedPhoto.LoadInstantly();
			oldPhotoRawImage.texture = storedPhoto.Texture;
			newPhotoRawImage.texture = newPhotoTexture;
		}

		/// <summary>
		/// Pressing back counts as keeping the old photo.
		/// </summary>
		void IOnWindowBackPressed.OnWindowBackPressed()
		{
			OnClickOld();
		}

		public static void Open(MemorableMoment memorableMoment, Texture2D newPhotoTexture,
			Action onNewPhotoCallback, Action onOldPhotoCallback)
		{
			Instance.memorableMoment = memorableMoment;
			Instance.newPhotoTexture = newPhotoTexture;
			Instance.OnNewPhotoCallback = onNewPhotoCallback;
			Instance.OnOldPhotoCallback = onOldPhotoCallback;
			Instance.Window.Open();
		}
	}
}
