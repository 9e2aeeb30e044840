using UnityEngine;

namespace Pelsara.MTF.Minigames.PianoTiles
{
	/// <summary>
	/// The look of a tile: nothing when empty, its lane's colour as a note, the coin or bonus look,
	/// darker once pressed, and a red mark over a wrong tap.
	/// </summary>
	public class PianoTilesCustomizableTile : MonoBehaviour
	{
		[SerializeField] private SpriteRenderer tileRenderer;
		[SerializeField] private Color[] laneColors =
		{
			new Color(0.95f, 0.35f, 0.45f),
			new Color(0.98f, 0.78f, 0.25f),
			new Color(0.35f, 0.8f, 0.45f),
			new Color(0.3f, 0.6f, 0.95f)
		};
		[SerializeField] private Sprite noteSprite;
		[SerializeField] private Sprite coinSprite;
		[SerializeField] private Sprite bonusSprite;
		[SerializeField] private Color pressedColor = new Color(0.5f, 0.5f, 0.5f);
		[SerializeField] private GameObject wrongTileObject;

		public void SetTile(int laneIndex)
		{
			Show(noteSprite, laneColors[laneIndex]);
		}

		public void SetAsCoin()
		{
			Show(coinSprite, Color.white);
		}

		public void SetAsBonus()
		{
			Show(bonusSprite, Color.white);
		}

		public void SetEmpty()
		{
			tileRenderer.enabled = false;
		}

		public void SetPressed()
		{
			tileRenderer.color = pressedColor;
		}

		public void ToggleWrongTile(bool show)
		{
			wrongTileObject.SetActive(show);
		}

		private void Show(Sprite sprite, Color color)
		{
			tileRenderer.enabled = true;
			tileRenderer.sprite = sprite;
			tileRenderer.color = color;
		}
	}
}
