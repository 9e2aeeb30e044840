/*
 * Places a start label over the piano tile the player should tap: the first tile when the window
 * opens, and the first uncleared tile when a game ends waiting to continue. The label is hidden
 * once the game starts.
 */
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.Minigames.PianoTiles.UI
{
	public class PianoTilesWindow : Pelsara.MTF.UI.Minigames.MinigameWindow<PianoTilesManager>
	{
		#region Unity Inspector
		[SerializeField]
		private RectTransform startText;
		#endregion

		protected override void OnWindowShow()
		{
			SetupStartTextOnTile(SingletonBehaviour<PianoTilesManager>.Instance.GetFirstTile());
		}

		private void SetupStartTextOnTile(PianoTilesTile pianoTile)
		{
			startText.gameObject.SetActive(true);
			Vector2 localPosition;
			// Converts the tile's world position to screen space through the game camera, then
			// into canvasRect local space through the UI camera.
			var screenPosition = SingletonBehaviour<PianoTilesManager>.Instance.GameCamera.WorldToScreenPoint(pianoTile.transform.position);
			RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRect, screenPosition, windowService.Reference.UICamera, out localPosition);
			startText.localPosition = localPosition;
		}

		protected override void OnGameStarted()
		{
			base.OnGameStarted();

			startText.gameObject.SetActive(false);
		}

		protected override void OnGameEndedAndWaitingToContinue()
		{
			base.OnGameEndedAndWaitingToContinue();
			SetupStartTextOnTile(SingletonBehaviour<PianoTilesManager>.Instance.GetFirstUnclearedTile());
		}
	}
}
