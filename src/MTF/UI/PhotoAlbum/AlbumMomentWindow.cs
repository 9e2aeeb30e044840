/*
 * Singleton detail window for one memorable moment. Open stores the moment, shows the share button
 * only for completed moments, and uses the description or the not-discovered text as the title. It
 * then initializes the embedded entry and opens the window, and the share button shares the stored
 * moment.
 */
namespace Pelsara.MTF.UI.PhotoAlbum
{
	using Building;
	using Generic;
	using Localizations;
	using Pelsara.MTF.Memories;
	using UnityEngine;

	public class AlbumMomentWindow : SingletonWindow<AlbumMomentWindow>
	{
		[SerializeField]
		private StyledText memorableMomentTitleStyledText;
		[SerializeField]
		private AlbumMemorableMomentGUI memorableMomentGUI;
		[SerializeField]
		private GenericButtonSubprefab shareButton;

		private MemorableMoment memorableMoment;

		protected override void OnWindowInitialized()
		{
			base.OnWindowInitialized();
			shareButton.OnClickEvent += OnClickShareButton;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			shareButton.OnClickEvent -= OnClickShareButton;
		}

		private void OnClickShareButton()
		{
			// Relies on Open having run first to set memorableMoment.
			memorableMoment.Share(null);
		}

		public void Open(MemorableMoment memorableMoment)
		{
			this.memorableMoment = memorableMoment;

			shareButton.gameObject.SetActive(memorableMoment.IsComplete);

			memorableMomentTitleStyledText.Text = !memorableMoment.IsComplete ? memorableMoment.NotDiscoveredDescription : memorableMoment.Description;
			memorableMomentGUI.Initialize(memorableMoment);
			Window.Open();
		}
	}
}
