/*
 * Abstract description of one arcade entry: the interaction it offers, the icon texture to load
 * and the title to show; subclasses supply each value.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using UnityEngine;

namespace Pelsara.MTF.UI.Arcade
{
	public abstract class InteractiveOption
	{
		/// <summary>
		/// The values serve as array indices into InteractionGUI's sub-GUI array, so reordering
		/// them changes which sub-GUI each type uses.
		/// </summary>
		public enum InteractionType
		{
			PlayMinigame,
			WatchAd,
			InstallApp
		}

		public abstract InteractionType Interaction { get; }
		
		public abstract ILoadableTexture LoadableTexture { get; }
		
		public abstract string Title { get; }
	}
}
