/*
 * Opens the photo album pages for whichever pet is active at click time. The click handler is
 * attached at window initialization and detached when this component is destroyed.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.PhotoAlbum;
using UnityEngine;

namespace Pelsara.MTF.UI.EvolutionTree.MemorableMoments
{
	public class MemorableMomentsButton : MonoBehaviour, IOnWindowInitialized
	{
		[SerializeField]
		private IconGenericButtonSubPrefab buttonSubPrefab;

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			buttonSubPrefab.OnClickEvent += OnClick;
		}

		private void OnClick()
		{
			SingletonBehaviour<PhotoAlbumPagesWindow>.Instance.Open(Services.ActiveTamagotchi.TamagotchiID);
		}

		private void OnDestroy()
		{
			buttonSubPrefab.OnClickEvent -= OnClick;
		}
	}
}
