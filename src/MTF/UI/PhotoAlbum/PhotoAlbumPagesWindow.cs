namespace Pelsara.MTF.UI.PhotoAlbum
{
	using System;
	using System.Collections;
	using Framework.Routines;
	using Framework.UserInterface;
	using Pelsara.MTF.Gameplay;
	using Generic;
	using Pelsara.MTF.Currencies;
	using Pelsara.MTF.Memories;
	using Rewards;
	using UnityEngine;

	/// <summary>
	/// The photo album page of one pet: a cell per memorable moment, its photo once taken. A photo
	/// just taken is shown landing on the page, and its reward is paid.
	/// </summary>
	public class PhotoAlbumPagesWindow : SingletonWindow<PhotoAlbumPagesWindow>, IOnWindowHidden
	{
		[SerializeField]
		private StyledText titleText;
		[SerializeField]
		private AlbumMemorableMomentGUIs albumMemorableMomentGUIs;

		private bool isShowingNewMoment;

		/// <summary>
		/// True from OpenShowingNewMoment until its reward has been collected.
		/// </summary>
		public bool IsShowingNewMoment
		{
			get { return isShowingNewMoment; }
		}

		public void Open(TamagotchiID tamagotchiID)
		{
			ShowPage(tamagotchiID);
			Window.Open();
		}

		/// <summary>
		/// Opens the page of the moment's pet, scales the new photo in, then shows its reward and adds
		/// it when the player continues; onDone follows.
		/// </summary>
		public void OpenShowingNewMoment(MemorableMoment moment, Action onDone)
		{
			isShowingNewMoment = true;
			Open(moment.TamagotchiID);
			Routine.Start(ShowNewMomentEnumerator(moment, onDone));
		}

		private void ShowPage(TamagotchiID tamagotchiID)
		{
			titleText.Text = tamagotchiID.DisplayName;
			// Filled before the window loads, so the cells' photos are loaded with it.
			albumMemorableMomentGUIs.Populate(MemorableMoments.GetMemorableMomentsFor<MemorableMoment>(tamagotchiID), true);
		}

		private IEnumerator ShowNewMomentEnumerator(MemorableMoment moment, Action onDone)
		{
			yield return Window.WaitForShow();
			yield return albumMemorableMomentGUIs.ScaleInPhotoMomentEnumerator(moment);

			CurrencyID currencyID = moment.GetRewardCurrencyID();
			Events.Game.PhotoCollection.OnReward.Dispatch(currencyID);
			yield return RewardWindow.Instance.ShowAndAddCurrencyEnumerator(currencyID, moment.GetRewardCurrencyAmount());
			Events.Game.PhotoCollection.OnRewardTapToContinue.Dispatch(currencyID);

			isShowingNewMoment = false;
			onDone();
		}

		void IOnWindowHidden.OnWindowHidden()
		{
			albumMemorableMomentGUIs.Clear();
		}
	}
}
