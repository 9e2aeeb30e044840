/*
 * Album view for completed moments: Initialize takes the moment's stored photo, the window's load
 * step adds that photo to the batch, and once loaded the raw image shows its texture and stays
 * hidden while the texture is null. Both window callbacks skip their work when no photo is held or
 * the moment's state no longer matches this view.
 */
namespace Pelsara.MTF.UI.PhotoAlbum
{
	using Framework.ResourceAssets.Loading;
	using Pelsara.MTF.Memories;
	using WindowManager;

	public class AlbumMemorableMomentCompleteGUI : AlbumMemorableMomentStateGUI, IOnWindowGetLoadables, IOnWindowLoaded
	{
		public override MemorableMoment.CompletionState State
		{
			get { return MemorableMoment.CompletionState.Complete; }
		}

		public override void Initialize(MemorableMoment itemIdType)
		{
			base.Initialize(itemIdType);

			if (memorableMoment.IsComplete)
			{
				// Load texture
				storedPhoto = memorableMoment.GetPhoto();
				UpdateTexture();
			}
		}

		protected virtual void UpdateTexture()
		{
			memorableMomentRawImage.texture = storedPhoto.Texture;
			memorableMomentRawImage.gameObject.SetActive(memorableMomentRawImage.texture != null);
		}

		void IOnWindowGetLoadables.OnGetLoadables(LoadBatch loadBatch)
		{
			if (storedPhoto == null)
				return;

			// State is different, we don't need this loadable anymore.
			if (memorableMoment.State != State)
				return;

			loadBatch.Add(storedPhoto);
		}

		void IOnWindowLoaded.OnWindowLoaded()
		{
			if (storedPhoto == null)
				return;

			// State is different, we don't need this loadable anymore.
			if (memorableMoment.State != State)
				return;

			UpdateTexture();
		}
	}
}
