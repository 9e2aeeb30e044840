/*
 * Shows one InteractiveOption: its title, its icon texture and the single sub-GUI that matches its
 * interaction type. If the texture is already loaded when Initialize runs, it is shown at once.
 * Otherwise the window's load cycle handles it: OnGetLoadables adds the texture to the batch and
 * OnWindowLoaded displays it. Both callbacks do nothing while no option has been assigned.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.WindowManager;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Arcade
{
	public class InteractionGUI : MonoBehaviour, IItemGUI<InteractiveOption>, IOnWindowGetLoadables, IOnWindowLoaded
	{
		[SerializeField]
		private RawImage iconRawImage;

		[SerializeField]
		private StyledText actionName;

		/// <summary>
		/// Indexed by InteractionType value (PlayMinigame 0, WatchAd 1, InstallApp 2), so the array
		/// needs an entry at the index of every type in use.
		/// </summary>
		[SerializeField, EnumAsIndex(typeof(InteractiveOption.InteractionType))]
		private InteractiveOptionGUI[] interactiveGUIs;
		
		private InteractiveOption interactiveOption;
		
		public void Initialize(InteractiveOption targetItem)
		{
			interactiveOption = targetItem;
                                	
			actionName.Text = interactiveOption.Title;
                                	
			// Every sub-GUI is turned off first so that only the matching one stays active; for
			// example, a WatchAd option activates index 1.
			for (int i = 0; i < interactiveGUIs.Length; i++)
			{
				interactiveGUIs[i].gameObject.SetActive(false);
			}
																		
			interactiveGUIs[(int) interactiveOption.Interaction].Initialize(interactiveOption);
			interactiveGUIs[(int) interactiveOption.Interaction].gameObject.SetActive(true);
                                	
			if (interactiveOption.LoadableTexture.IsLoaded)
			{
				DisplayTexture();
			}
		}

		void IOnWindowGetLoadables.OnGetLoadables(LoadBatch loadBatch)
		{
			if (interactiveOption == null)
			{
				return;
			}
			loadBatch.Add(interactiveOption.LoadableTexture);
		}

		void IOnWindowLoaded.OnWindowLoaded()
		{
			if (interactiveOption == null)
			{
				return;
			}
			DisplayTexture();
		}

		private void DisplayTexture()
		{
			iconRawImage.texture = interactiveOption.LoadableTexture.Texture;
		}
	}
}
