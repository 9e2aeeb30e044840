/*
 * Album view for moments not yet completed: it shows the moment's incomplete texture and, when
 * showReward is set, the reward icon and amount. The texture is added to the window's load batch
 * and applied again once the window has loaded, both only while the moment is still in the
 * incomplete state.
 */
namespace Pelsara.MTF.UI.PhotoAlbum
{
	using Framework.Attributes;
	using Framework.ResourceAssets.Loading;
	using Generic;
	using Pelsara.MTF.Memories;
	using UnityEngine;
	using UnityEngine.UI;
	using WindowManager;

	public class AlbumMemorableMomentIncompleteGUI : AlbumMemorableMomentStateGUI, IOnWindowGetLoadables, IOnWindowLoaded
	{
		[SerializeField, HideIf("showReward", false)]
		private Image rewardIcon;
		[SerializeField, HideIf("showReward", false)]
		private StyledText rewardAmount;
		[SerializeField, HideIf("showReward", false)]
		private Sprite diamondIcon;
		[SerializeField, HideIf("showReward", false)]
		private Sprite coinIcon;
		[SerializeField]
		private bool showReward = true;
		
		public override MemorableMoment.CompletionState State
		{
			get { return MemorableMoment.CompletionState.Incomplete; }
		}

		public override void Initialize(MemorableMoment itemIdType)
		{
			base.Initialize(itemIdType);

			if (memorableMoment.IsComplete)
				return;

			// Applies whatever texture is present now; OnWindowLoaded applies it again after the
			// batch has loaded it.
			UpdateTexture();

			if (showReward)
			{
				// Coins get the coin sprite; any other reward currency falls back to the diamond
				// sprite.
				if (memorableMoment.GetRewardCurrencyID() == Currencies.CurrencyID.Coins)
				{
					rewardIcon.sprite = coinIcon;
				}
				else
				{
					rewardIcon.sprite = diamondIcon;
				}

				rewardAmount.Text = memorableMoment.GetRewardCurrencyAmount().ToString();
			}
		}

		protected virtual void UpdateTexture()
		{
			memorableMomentRawImage.texture = memorableMoment.IncompleteTexture.Texture;
			memorableMomentRawImage.gameObject.SetActive(memorableMomentRawImage.texture != null);
		}

		void IOnWindowGetLoadables.OnGetLoadables(LoadBatch loadBatch)
		{
			// A null moment means the view was hidden or despawned after it was initialized.
			if (memorableMoment == null)
				return;

			// State is different, we don't need this loadable anymore.
			if (memorableMoment.State != State)
				return;

			loadBatch.Add(memorableMoment.IncompleteTexture);
		}

		void IOnWindowLoaded.OnWindowLoaded()
		{
			if (memorableMoment == null)
				return;

			// State is different, we don't need this loadable anymore.
			if (memorableMoment.State != State)
				return;

			UpdateTexture();
		}
	}
}
