using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Minigames;

namespace Pelsara.MTF.UI.Arcade
{
	/// <summary>
	/// An arcade entry that plays a minigame, titled and pictured by it.
	/// </summary>
	public class PlayMinigameInteractiveOption : InteractiveOption
	{
		private readonly MinigameID minigameID;

		public PlayMinigameInteractiveOption(MinigameID minigameID)
		{
			this.minigameID = minigameID;
		}

		public MinigameID MinigameID => minigameID;

		public override InteractionType Interaction => InteractionType.PlayMinigame;

		public override ILoadableTexture LoadableTexture => minigameID.GUITexture;

		public override string Title => minigameID.DisplayName;
	}
}
