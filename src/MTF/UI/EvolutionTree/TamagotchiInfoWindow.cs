/*
 * Info popup for one pet. Open fills in the name and biography and chooses the avatar and
 * background by locked state. It shows the photo album button only for unlocked pets that are in
 * the album. The popup height switches between two serialized values to match whether the button
 * is shown. The button closes this popup and opens the album for the stored pet.
 */
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.PhotoAlbum;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.EvolutionTree
{
	public class TamagotchiInfoWindow : SingletonWindow<TamagotchiInfoWindow>
	{
		[SerializeField]
		private StyledText titleText;

		[SerializeField]
		private StyledText biographyText;

		[SerializeField]
		private IconGenericButtonSubPrefab photoAlbumPageButton;

		[SerializeField]
		private RawImage avatar3D;

		[SerializeField]
		private RawImage avatarOldSchool;

		[SerializeField]
		private Image avatarBackgroundImage;

		[SerializeField]
		private Color unlockedBackgroundColor;

		[SerializeField]
		private Color lockedBackgroundColor;

		[SerializeField]
		private RectTransform popUpRectTransform;

		[SerializeField]
		private float popUpHeightWithButton = 700;

		[SerializeField]
		private float popUpHeightWithoutButton = 560;

		private TamagotchiID tamagotchiID;

		protected override void Awake()
		{
			base.Awake();
			photoAlbumPageButton.OnClickEvent += OnPhotoAlbumPageButtonClicked;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			photoAlbumPageButton.OnClickEvent -= OnPhotoAlbumPageButtonClicked;
		}

		public void Open(TamagotchiID tamagotchiID)
		{
			// Stored so the album button handler knows which pet to open.
			this.tamagotchiID = tamagotchiID;

			titleText.Text = tamagotchiID.DisplayName;
			biographyText.Text = tamagotchiID.BiographyDescription;

			// Only the avatar that will be visible gets a texture; the hidden one keeps whatever
			// texture it had before.
			if (tamagotchiID.IsLocked)
			{
				avatarOldSchool.texture = tamagotchiID.AvatarOldSchoolTexture.Texture;
				avatarBackgroundImage.color = lockedBackgroundColor;
			}
			else
			{
				avatar3D.texture = tamagotchiID.Avatar3DTexture.Texture;
				avatarBackgroundImage.color = unlockedBackgroundColor;
			}

			avatar3D.gameObject.SetActive(!tamagotchiID.IsLocked);
			avatarOldSchool.gameObject.SetActive(tamagotchiID.IsLocked);

			bool photoAlbumPageButtonEligible = PhotoAlbumPagesSheet.Instance.IsTamagotchiInAlbum(tamagotchiID) && !tamagotchiID.IsLocked;
			photoAlbumPageButton.gameObject.SetActive(photoAlbumPageButtonEligible);

			// With the defaults, the height is 700 when the button is shown and 560 when it is
			// not; the width is kept.
			float newWindowSizeY = photoAlbumPageButtonEligible ? popUpHeightWithButton : popUpHeightWithoutButton;
			popUpRectTransform.sizeDelta = new Vector2(popUpRectTransform.sizeDelta.x, newWindowSizeY);

			Window.Open();
		}

		private void OnPhotoAlbumPageButtonClicked()
		{
			Window.Close(false);
			SingletonBehaviour<PhotoAlbumPagesWindow>.Instance.Open(tamagotchiID);
		}
	}
}
