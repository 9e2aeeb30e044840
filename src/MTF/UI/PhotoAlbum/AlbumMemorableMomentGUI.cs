/*
 * One moment entry in the album that switches between per-state views. A pointer click opens the
 * moment window for the current item, but only when the entry is marked interactable. AnimateIn
 * passes the entry on to the page collection that owns it.
 */
namespace Pelsara.MTF.UI.PhotoAlbum
{
	using General;
	using Generic;
	using Pelsara.MTF.Memories;
	using UnityEngine;
	using UnityEngine.EventSystems;

	public sealed class AlbumMemorableMomentGUI : MultipleStateGUI<MemorableMoment, MemorableMoment.CompletionState, AlbumMemorableMomentStateGUI>, IPointerClickHandler
	{
		[SerializeField]
		private bool interactable;
		[SerializeField]
		private AlbumMemorableMomentGUIs albumMemorableMomentGUIs;

		void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
		{
			OnUserInteracted();
		}

		private void OnUserInteracted()
		{
			if (!interactable)
				return;

			SingletonBehaviour<AlbumMomentWindow>.Instance.Open(targetItem);
		}

		public void AnimateIn()
		{
			albumMemorableMomentGUIs.AnimateIn(this);
		}
	}
}
