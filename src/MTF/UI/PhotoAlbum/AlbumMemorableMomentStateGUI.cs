/*
 * Shared base for the album's per-state moment views. It holds the displayed moment and, for
 * subclasses, a stored photo, and it clears the image when a different moment is assigned. Hiding
 * the window or despawning the object resets all three, so a reused view starts empty.
 */
namespace Pelsara.MTF.UI.PhotoAlbum
{
	using Framework.UserInterface;
	using Gameplay.Photos;
	using Pelsara.MTF.Memories;
	using Pelsara.Pooling;
	using UI.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public abstract class AlbumMemorableMomentStateGUI : StateGUI<MemorableMoment.CompletionState, MemorableMoment>, IOnWindowHidden, IOnDespawn
	{
		[SerializeField]
		protected RawImage memorableMomentRawImage;
		[SerializeField]
		private AlbumMemorableMomentGUI memorableMomentGUI;

		protected MemorableMoment memorableMoment;
		protected StoredPhoto storedPhoto;

		public override void Initialize(MemorableMoment itemIdType)
		{
			if (this.memorableMoment == itemIdType)
				return;

			memorableMomentRawImage.texture = null;
			memorableMoment = itemIdType;
		}

		void IOnWindowHidden.OnWindowHidden()
		{
			memorableMoment = null;
			memorableMomentRawImage.texture = null;
			storedPhoto = null;
		}

		void IOnDespawn.OnDespawn()
		{
			memorableMoment = null;
			memorableMomentRawImage.texture = null;
			storedPhoto = null;
		}
	}
}
