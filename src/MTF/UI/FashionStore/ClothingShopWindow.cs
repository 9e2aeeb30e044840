/*
 * Lets the player cycle through the costumes a pet may wear, buy them and put them on. On show, it
 * uses the active pet unless another was picked through the selection window. It loads that pet's
 * eligible costumes and displays the pet's current costume on a visual taken from the Tamatown
 * clothing shop location. Prev, next, purchase and show all render through DisplayCostume. Hiding
 * the window forgets the picked pet, so the next show starts from the active pet again.
 */
using DG.Tweening;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.TamagotchiSelection;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.FashionStore
{
	public class ClothingShopWindow : SingletonWindow<ClothingShopWindow>, IOnWindowShow, ITamagotchiWithCostume, IOnWindowHidden
	{
		[SerializeField]
		private IconGenericButtonSubPrefab prevButtonSubPrefab;

		[SerializeField]
		private IconGenericButtonSubPrefab nextButtonSubPrefab;

		[SerializeField]
		private StyledText outfitNameText;

		[SerializeField]
		private OutfitActionButton outfitActionButton;

		[SerializeField]
		private GenericButtonSubprefab selectTamagotchiButton;

		private TamagotchiVisual cachedTamagotchiVisual;

		private TamagotchiVisual TamagotchiVisual
		{
			get
			{
				// Resolved on first use and cached for later calls.
				if (cachedTamagotchiVisual == null)
				{
					cachedTamagotchiVisual = LocationID.Tamatown.ClothingShopTamagotchiVisual.Get<TamagotchiVisual>();
				}

				return cachedTamagotchiVisual;
			}
		}

		private IList<CostumeItem> elligibleCostumes;
		private TamagotchiID tamagotchiID;
		private CostumeItem costumeItem;
		private ITamagotchiWithCostume activeTamagotchi;
		private UnlockedTamagotchi unlockedTamagotchi;

		public TamagotchiID TamagotchiID
		{
			get { return tamagotchiID; }
		}

		public CostumeItem CostumeItem
		{
			get { return costumeItem; }
		}

		private bool CanSelectCostumes
		{
			// Prev and next appear only when there are at least two eligible costumes; with one,
			// there is nothing to cycle to.
			get { return elligibleCostumes != null && elligibleCostumes.Count > 1; }
		}

		protected override void OnWindowInitialized()
		{
			base.OnWindowInitialized();
			prevButtonSubPrefab.OnClickEvent += OnClickPrev;
			nextButtonSubPrefab.OnClickEvent += OnClickNext;
			selectTamagotchiButton.OnClickEvent += OnClickSelectTamagotchi;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			prevButtonSubPrefab.OnClickEvent -= OnClickPrev;
			nextButtonSubPrefab.OnClickEvent -= OnClickNext;
			selectTamagotchiButton.OnClickEvent -= OnClickSelectTamagotchi;
		}

		private void OnClickNext()
		{
			// Steps from the costume now shown within the eligible list; by its name, the helper
			// wraps to the first costume after the last one.
			DisplayCostume(elligibleCostumes.NextOrFirst(costumeItem));
		}

		private void OnClickPrev()
		{
			DisplayCostume(elligibleCostumes.PreviousOrLast(costumeItem));
		}

		void IOnWindowShow.OnWindowShow()
		{
			// Kept when a pet was picked in the selection window, so returning here shows that
			// pet; it is reset on hide.
			if (activeTamagotchi == null)
			{
				activeTamagotchi = Gameplay.ActiveTamagotchi.Instance;
			}

			// The picker appears only when more than one adult is unlocked, which matches the
			// adult-only list it offers.
			selectTamagotchiButton.InstanceGameObject.SetActive(Services.PlayerData.GetAdultTamagotchiUnlockedCount() > 1);

			Initialize(activeTamagotchi);

			// Must run after Initialize, which loads the list that CanSelectCostumes checks.
			ToggleSelectionButtons(CanSelectCostumes);			
		}

		private void ToggleSelectionButtons(bool value)
		{
			prevButtonSubPrefab.gameObject.SetActive(value);
			nextButtonSubPrefab.gameObject.SetActive(value);
		}

		private void Initialize(ITamagotchiWithCostume tamagotchiWithCostume)
		{
			elligibleCostumes = CostumeItems.FindElligibleCostumes(tamagotchiWithCostume.TamagotchiID);
			tamagotchiID = tamagotchiWithCostume.TamagotchiID;
			DisplayCostume(tamagotchiWithCostume.CostumeItem);
		}

		private void DisplayCostume(CostumeItem targetCostumeItem)
		{
			// Set before Show(this, false), which receives this window as the
			// ITamagotchiWithCostume and can read CostumeItem from it.
			costumeItem = targetCostumeItem;
			outfitNameText.Text = costumeItem.DisplayName;
			outfitActionButton.Show(costumeItem);

			TamagotchiVisual.Show(this, false);

			// DOKill(true) completes any running tween first, so rapid clicks start from the final
			// scale. The pet is then stretched to a height of 1.2 and springs back to 1 over 0.7
			// seconds.
			TamagotchiVisual.CurrentInstance.transform.DOKill(true);
			TamagotchiVisual.CurrentInstance.transform.localScale = new Vector3(1, 1.2f, 1);
			TamagotchiVisual.CurrentInstance.transform.DOScaleY(1, 0.7f).SetEase(Ease.OutElastic);
			TamagotchiVisual.PlayAnimation(TamagotchiAnimatorStates.ClothingShopDefaultIdle, 0f);

			// The celebrate trigger fires only for a real costume, not for CostumeItem.None.
			if (costumeItem != CostumeItem.None)
			{
				TamagotchiVisual.Animator.SetTrigger(TamagotchiAnimatorParameters.ClothingShopCelebrate);
			}

			// After a 0.3-second delay, the name grows from zero height and the action button
			// grows from zero scale.
			outfitNameText.transform.DOKill(true);
			outfitNameText.transform.localScale = new Vector3(1, 0, 1);
			outfitNameText.transform.DOScaleY(1, 0.5f).SetEase(Ease.OutElastic).SetDelay(0.3f);

			outfitActionButton.transform.DOKill(true);
			outfitActionButton.transform.localScale = Vector3.zero;
			outfitActionButton.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack).SetDelay(0.3f);
		}

		public void PurchaseCostume()
		{
			costumeItem.Buy();
			// Re-renders the same costume after buying so the action button reflects the purchase.
			DisplayCostume(costumeItem);
		}

		public void UseCostume()
		{
			// The active pet's costume is set through the active-pet service; any other pet uses
			// the unlocked entry stored when it was picked.
			if (Services.ActiveTamagotchi.TamagotchiID == tamagotchiID)
			{
				Services.ActiveTamagotchi.SetCostume(costumeItem);
			}
			else
			{
				unlockedTamagotchi.SetCostume(costumeItem);
			}

			Services.WindowService.NavigateBack();
		}

		private void OnClickSelectTamagotchi()
		{
			// Offers only unlocked adult pets; the choice comes back through OnTamagotchiSelected.
			SingletonBehaviour<TamagotchiSelectionWindow>.Instance.SelectTamagotchiFromTamagotchis(
				Services.PlayerData.GetUnlockedTamagotchiIDs(EvolutionPhaseID.Adult),
				OnTamagotchiSelected,
				LocalizationKeys.TamagotchiSelectionClothingShopDescription);
		}

		private void OnTamagotchiSelected(TamagotchiID selectedTamagotchi)
		{
			// Only stores the choice; the shop displays that pet on the next OnWindowShow.
			unlockedTamagotchi = Services.PlayerData.GetUnlockedTamagotchi(selectedTamagotchi);
			activeTamagotchi = unlockedTamagotchi;
		}

		void IOnWindowHidden.OnWindowHidden()
		{
			activeTamagotchi = null;
			unlockedTamagotchi = null;
		}
	}
}
