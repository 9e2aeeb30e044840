/*
 * Shows one pet cell in the evolution tree. Initialize stores the pet and assigns both avatar
 * textures. UpdateAvatar shows the 3D avatar with the unlocked color for unlocked pets, or the
 * old-school avatar with the locked color for locked ones. Clicking an unlocked cell opens the pet
 * info window.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.EvolutionTree
{
	public class EvolutionTreeTamagotchiGUI : MonoBehaviour, IItemGUI<TamagotchiID>,
		IOnWindowShow, IPointerClickHandler
	{
		[SerializeField]
		private Image backgroundImage;

		[SerializeField]
		private RawImage avatar3DRawImage;

		[SerializeField]
		private RawImage avatarOldSchoolRawImage;

		[SerializeField]
		private Color unlockedBackgroundColor;

		[SerializeField]
		private Color lockedBackgroundColor;

		private TamagotchiID tamagotchi;

		public void Initialize(TamagotchiID targetItem)
		{
			tamagotchi = targetItem;
			avatar3DRawImage.texture = tamagotchi.Avatar3DTexture.Texture;
			avatarOldSchoolRawImage.texture = tamagotchi.AvatarOldSchoolTexture.Texture;
			UpdateAvatar();
		}

		/// <summary>
		/// Re-reads IsLocked on each show, because Initialize runs only when the cell is populated.
		/// </summary>
		void IOnWindowShow.OnWindowShow()
		{
			UpdateAvatar();
		}

		private void UpdateAvatar()
		{
			// Returns early if Initialize has not stored a pet yet.
			if (tamagotchi == null)
			{
				return;
			}

			avatar3DRawImage.gameObject.SetActive(!tamagotchi.IsLocked);
			avatarOldSchoolRawImage.gameObject.SetActive(tamagotchi.IsLocked);

			backgroundImage.color = tamagotchi.IsLocked ? lockedBackgroundColor : unlockedBackgroundColor;
		}

		void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
		{
			// Clicks on locked pets do nothing.
			if (tamagotchi.IsLocked)
			{
				return;
			}

			SingletonBehaviour<TamagotchiInfoWindow>.Instance.Open(tamagotchi);
		}
	}
}
