/*
 * Handles one pooled tile in a row, which can be empty, a note, a bonus tile or a coin. It turns a
 * pointer press into clearing, a coin pickup, or ending the game on a wrong tap. Pool callbacks
 * reset its state on each spawn, Initialize ties it to its row, and the row calls the SetAs
 * methods to give it a type. While it is an uncleared note, UpdateVerticalPosition moves it and
 * stretches its collider, and clearing a note or bonus tile hands control back to the row through
 * ClearRow.
 */
using DG.Tweening;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Audio.Library;
using Pelsara.MTF.General;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.WindowManager;
using Pelsara.Pooling;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Minigames.PianoTiles
{
	[RequireComponent(typeof(BoxCollider))]
	public class PianoTilesTile : MonoBehaviour, IOnPool, IOnSpawn, IPointerDownHandler, IPointerUpHandler
	{
		private enum TileType
		{
			Empty = 0,
			NoteBlock = 1,
			BonusTile = 2,
			Coin = 3
		};

		private const float TILE_SCALE_X = 0.62f;

		[SerializeField] private PianoTilesCustomizableTile customizableTile;
		[SerializeField] private PianoTilesTileAnimationController pianoTilesTileAnimationController;
		[SerializeField] private AudioKeyReference[] noteblockAudio;
		[SerializeField] private AudioKeyReference coinAudio;


		private Vector3 startScale;
		private BoxCollider boxCollider;
		private Vector3 colliderSize;

		private TileType tileType;

		private bool isCleared;
		private bool hasCoin;

		private PianoTilesTileRow tileRow;
		private int laneIndex;

		//Properties
		public PianoTilesTileRow TileRow => tileRow;
		/// <summary>
		/// Relies on OnSpawn having already reset tileType to Empty. A tile created with autoClear
		/// starts cleared, so taps on it are ignored.
		/// </summary>
		public void Initialize(PianoTilesTileRow tileRow, bool isBonus = false, bool autoClear = false)
		{
			this.tileRow = tileRow;

			if (isBonus)
			{
				tileType = TileType.BonusTile;
			}

			isCleared = autoClear;

			SetVerticalScale();
		}

		public void SetAsCoinTile()
		{
			SetVerticalScale();

			tileType = TileType.Coin;
			customizableTile.SetAsCoin();
		}

		public void SetAsBonusTile(bool hasCoin)
		{
			tileType = TileType.BonusTile;
			this.hasCoin = hasCoin;

			SetVerticalScale();

			customizableTile.SetAsBonus();
		}

		public void SetAsNoteTile(int laneIndex)
		{
			this.laneIndex = laneIndex;
			customizableTile.SetTile(laneIndex);

			tileType = TileType.NoteBlock;
		}

		public void ResetTile()
		{
			isCleared = false;

			// Only note tiles keep their look and lane. Any other type gets the empty visual, but
			// its tileType stays unchanged.
			if (tileType == TileType.NoteBlock)
			{
				SetAsNoteTile(laneIndex);
			}
			else
			{
				customizableTile.SetEmpty();
			}

			pianoTilesTileAnimationController.ResetVisual();
			ToggleWrongTile(false);
		}

		private void SetVerticalScale()
		{
			// With a ScaleFactor of 4, the scale becomes (0.62, 0.25, 0.25).
			var scale = Vector3.one / SingletonBehaviour<PianoTilesManager>.Instance.ScaleFactor;
			scale.x = TILE_SCALE_X;

			customizableTile.transform.localScale = scale;
		}

		private void ClearTile()
		{
			// A bonus tile without a coin, or a tile already cleared, does nothing when tapped.
			if (isCleared || (tileType == TileType.BonusTile && !hasCoin))
			{
				return;
			}

			// Only note tiles know their lane, so only they count for the column challenges.
			switch (tileType == TileType.NoteBlock ? laneIndex : -1)
			{
				case 0:
					Events.Minigame.PianoTiles.OnTapColumn1.Dispatch(1);
					break;
				case 1:
					Events.Minigame.PianoTiles.OnTapColumn2.Dispatch(1);
					break;
				case 2:
					Events.Minigame.PianoTiles.OnTapColumn3.Dispatch(1);
					break;
				case 3:
					Events.Minigame.PianoTiles.OnTapColumn4.Dispatch(1);
					break;
			}

			if (tileType != TileType.Empty)
			{
				customizableTile.SetPressed();

				if (tileType != TileType.Coin)
				{
					pianoTilesTileAnimationController.PlayCorrectTilePress();
				}
			}

			isCleared = true;
			ResetColliderSize();

			// Coin and bonus tiles return here, so picking up coins never clears their row. The +1
			// makes the maximum pickup count reachable.
			if (tileType == TileType.BonusTile || tileType == TileType.Coin)
			{
				var coins = UnityEngine.Random.Range(MinigameSettingsSheet.PianoTiles.CoinsPickupCountMinimum,
					MinigameSettingsSheet.PianoTiles.CoinsPickupCountMaximum + 1);

				coinAudio.Play(this, null);

				SingletonBehaviour<PianoTilesManager>.Instance.AddCoins(coins);
				return;
			}

			if (tileType == TileType.NoteBlock)
			{
				noteblockAudio[laneIndex].Play(this,null);
			}

			// Reached only by note and empty tiles. The row decides what clearing means.
			tileRow.ClearRow();
		}

		public void UpdateVerticalPosition(float verticalPosition)
		{
			var newPosition = new Vector3(transform.position.x, verticalPosition, 0);
			transform.position = newPosition;

			if (tileType != TileType.NoteBlock || isCleared)
			{
				return;
			}

			// An uncleared note's collider grows in height by the speed factor times 1.5. With a
			// tile height of 2 and a factor of 0.5, y becomes 3.5, and z shrinks as the tile moves
			// up.
			colliderSize = SingletonBehaviour<PianoTilesManager>.Instance.TileSize;
			colliderSize.y += colliderSize.y * SingletonBehaviour<PianoTilesManager>.Instance.moveSpeedFactor * 1.5f;
			colliderSize.z = SingletonBehaviour<PianoTilesManager>.Instance.TileSize.y * 3 - verticalPosition;
			boxCollider.size = colliderSize;
		}

		void IOnPool.OnPool()
		{
			// Cached once per pooled instance, so startScale is the prefab scale that OnSpawn
			// restores.
			boxCollider = GetComponent<BoxCollider>();
			startScale = transform.localScale;
		}

		void IOnSpawn.OnSpawn()
		{
			customizableTile.SetEmpty();

			isCleared = false;
			hasCoin = false;
			tileType = TileType.Empty;

			ResetColliderSize();
			transform.localScale = startScale;
		}

		void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
		{
			if (SingletonBehaviour<PianoTilesManager>.Instance.minigameState == MinigameManager<PianoTilesManager>.MinigameState.Ended)
			{
				return;
			}

			if (isCleared || SingletonBehaviour<LoadingOverlay>.Instance.IsShowing)
			{
				return;
			}

			// Before play starts, or while waiting to continue, taps on empty tiles are ignored
			// rather than counted as wrong.
			if (tileType == TileType.Empty && SingletonBehaviour<PianoTilesManager>.Instance.minigameState !=
				MinigameManager<PianoTilesManager>.MinigameState.Playing)
			{
				return;
			}


			if (tileType == TileType.Empty)
			{
				ToggleWrongTile(true);
				SingletonBehaviour<PianoTilesManager>.Instance.EndPlay(false, this);
			}
			else
			{
				// The first correct tap both starts or resumes the game and clears the tile.
				SingletonBehaviour<PianoTilesManager>.Instance.StartGameIfPossible();
				ClearTile();
			}
		}

		void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
		{
		}

		private void ResetColliderSize()
		{
			colliderSize = SingletonBehaviour<PianoTilesManager>.Instance.TileSize;
			// Cleared and non-note tiles keep a flat 0.2 depth instead of the stretched one.
			colliderSize.z = .2f;
			boxCollider.size = colliderSize;
		}

		public void ToggleWrongTile(bool show)
		{
			customizableTile.ToggleWrongTile(show);
		}

		public bool IsUnclearedNoteBlock()
		{
			return tileType == TileType.NoteBlock && !isCleared;
		}
	}
}
