/*
 * Runs a lane-tapping minigame in which rows of pooled tiles are stacked upward, scroll down at a
 * tweened speed, and are removed and replaced as they are cleared away. Awake sizes tiles from the
 * orthographic camera and fills the screen with rows. StartGame or ResumePlay ramp moveSpeed, and
 * LateUpdate moves rows only while the state is Playing. Tiles report taps through
 * StartGameIfPossible and EndPlay, and DespawnTileRow advances the shared row counters that drive
 * the level, the drum layers and bonus sequences. Continuing after a loss runs ResumeGame, then
 * SetNextTileToTapOnFirstRow, and then ResumePlay on the next tap while the state is
 * EndedAndWaitingToContinue.
 */
using DG.Tweening;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Sheets;
using Pelsara.Pooling;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.Minigames.PianoTiles
{
	[RequireComponent(typeof(PianoTilesDrumMachine))]
	public class PianoTilesManager : MinigameManager<PianoTilesManager>, IOnPause
	{
		private const int HI_HAT_ROW_CLEARS = 50;
		private const int PERCUSSION_ROW_CLEARS = 100;
		private const int EMPTY_START_TILES = 1;
		private const int EMPTY_ROWS_POST_BONUS = 2;
		private const float TILE_SIZE_X = 0.2812995f;

		[SerializeField] private UnityEngine.Camera gameCamera;
		[SerializeField] private PianoTilesTile tilePrefab;
		[SerializeField] private Point gridSize;
		[SerializeField] private float heightSpace;
		/// <summary>
		/// Tiles divide Vector3.one by this for their y and z scale, so 4 gives 0.25.
		/// </summary>
		[SerializeField] private float scaleFactor = 4;
		[SerializeField] private int minBonusTileAmount = 2;
		[SerializeField] private int maxBonusTileAmount = 4;


		[SerializeField] private Transform[] backgroundLines;
		private Vector2 tileSize;
		private List<PianoTilesTileRow> tileRows = new List<PianoTilesTileRow>();

		private float worldScreenHeight;
		private Vector2 screenCenter;

		/// <summary>
		/// Written only by the startup and speed tweens, and read through MoveSpeed.
		/// </summary>
		private float moveSpeed;

		private Tween startupTween;
		private Tween moveSpeedTween;

		private PianoTilesTile gameEndingTile;

		private int currentCoinCooldown;
		private int rowsCleared;
		/// <summary>
		/// Counts despawned rows that still held their note tile, and is reset when a bonus
		/// sequence is spawned.
		/// </summary>
		private int rowsClearedForBonus;

		private PianoTilesDrumMachine drumMachine;
		private bool hiHatPlaying;
		private bool percussionPlaying;

		//Properties
		public override MinigameID MinigameID => MinigameID.PianoTiles;
		protected override TutorialID TutorialID => TutorialID.BandPractice;
		protected override VirtualTransactionEvent.VirtualTransactionType VirtualTransactionType =>
			VirtualTransactionEvent.VirtualTransactionType.band_practice;
		protected override int CurrentLevel => rowsCleared;
		protected override int CoinPerScore => MinigameSettingsSheet.PianoTiles.CoinPerScore;

		public UnityEngine.Camera GameCamera => gameCamera;
		public PianoTilesTile TilePrefab => tilePrefab;

		public float ScaleFactor => scaleFactor;

		public Vector2 TileSize => tileSize;

		public Vector2 HalfTile { get { return tileSize * 0.5f; } }

		private float minimumMoveSpeed => MinigameSettingsSheet.PianoTiles.MinimumSpeed;
		private float maximumMoveSpeed => MinigameSettingsSheet.PianoTiles.MaximumSpeed;
		/// <summary>
		/// Ratio of the minimum to the maximum speed, e.g. 2 and 8 give 0.25, which tiles use to
		/// stretch their colliders.
		/// </summary>
		public float moveSpeedFactor => minimumMoveSpeed / maximumMoveSpeed;
		public float MoveSpeed => moveSpeed;

		private int coinCooldown => MinigameSettingsSheet.PianoTiles.CoinCooldown;
		public int RowsCleared => rowsCleared;
		public PianoTilesDrumMachine DrumMachine => drumMachine;

		protected override void Awake()
		{
			base.Awake();

			drumMachine = GetComponent<PianoTilesDrumMachine>();

			CalculateTileSize();

			// x is two tile widths, so lane 0 starts two widths left of the origin. y is half the
			// visible height, so -y is the bottom edge where the first row is placed.
			screenCenter = new Vector2(tileSize.x * 2, worldScreenHeight * 0.5f);

			// The empty start row must come first, because each later row is placed one tile
			// height above the last row in the list.
			SpawnStartTiles();

			// Runs gridSize.y times, all without coins, so the screen is full before play starts.
			for (var i = 1; i < gridSize.y + 1; i++)
			{
				SpawnTileRows(true);
			}

			SetupBackground();
		}

		private void SetupBackground()
		{
			for (var i = 0; i < backgroundLines.Length; i++)
			{
				backgroundLines[i].position = new Vector3(-screenCenter.x + i * tileSize.x, 0, 0);
			}
		}

		protected override void StartGame()
		{
			base.StartGame();
			var firstDuration = 1;
			// Eases moveSpeed from 0 up to the minimum over one second, and the linear ramp to the
			// maximum starts only after that second.
			startupTween = DOTween.To(() => 0, x => moveSpeed = x, minimumMoveSpeed, firstDuration).SetEase(Ease.OutSine);
			StartWaitForSecondsRoutine(firstDuration, () =>
			{
				moveSpeedTween = DOTween.To(() => minimumMoveSpeed, x => moveSpeed = x, maximumMoveSpeed, MinigameSettingsSheet.PianoTiles.TimeTillMaximumSpeed).SetEase(Ease.Linear);
			});
		}

		public void EndPlay(bool showLastTile, PianoTilesTile gameEndingTile)
		{
			this.gameEndingTile = gameEndingTile;
			// Setting Ended stops LateUpdate from moving rows, and pausing the ramp keeps its
			// progress for ResumePlay.
			minigameState = MinigameState.Ended;
			moveSpeedTween.Pause();

			if (showLastTile)
			{
				for (var i = 0; i < tileRows.Count; i++)
				{
					tileRows[i].GoUpOneTile();
				}
			}

			// The half-second delay lets the wrong tile or the raised last row be seen before
			// TryToEndGame.
			StartWaitForSecondsRoutine(0.5f, TryToEndGame);
		}

		public void StartGameIfPossible()
		{
			switch (minigameState)
			{
				case MinigameState.WaitingToPlay:
					StartGame();
					break;
				case MinigameState.EndedAndWaitingToContinue:
					ResumePlay();
					break;
				default:
					break;
			}
		}

		public void ResumePlay()
		{
			var duration = 1;
			// Captured before the tween starts overwriting moveSpeed, so play resumes at the speed
			// the game ended with.
			var lastMoveSpeed = moveSpeed;
			onGameStartedEvent.Dispatch();
			minigameState = MinigameState.Playing;
			startupTween = DOTween.To(() => 0, (float x) => moveSpeed = x, lastMoveSpeed, duration).SetEase(Ease.InSine);

			StartWaitForSecondsRoutine(duration, () =>
			{
				moveSpeedTween.Play();
			});
		}

		protected override void ResumeGame()
		{
			// Clears the red wrong-tile mark and restores the tapped tile to its note or empty
			// visual.
			gameEndingTile.ResetTile();

			var firstTile = GetFirstUnclearedTile();
			// Note tiles in rows above the first uncleared note tile's row are reset. If that row
			// is at index 2, rows 3 onward are reset.
			var startIndex = tileRows.IndexOf(firstTile.TileRow) + 1;

			for (var i = startIndex; i < tileRows.Count; i++)
			{
				tileRows[i].ResetNoteTile();
			}

			StartWaitForSecondsRoutine(1, () =>
			{
				SetNextTileToTapOnFirstRow();
			});
		}

		private void SetNextTileToTapOnFirstRow()
		{
			var firstTile = GetFirstUnclearedTile();
			// Moves every row so the first uncleared row's position becomes 0. At 2.5 with a tile
			// height of 1, three rows are spawned to fill the gap above, and every row shifts by
			// -2.5.
			var verticalOffset = -firstTile.TileRow.VerticalPosition;
			var tileRowsOffScreen = Mathf.CeilToInt(firstTile.TileRow.VerticalPosition / TileSize.y);

			for (var i = 0; i < tileRowsOffScreen; i++)
			{
				SpawnTileRows();
			}

			for (var i = 0; i < tileRows.Count; i++)
			{
				tileRows[i].GoToPositionRelative(verticalOffset);
			}

			StartWaitForSecondsRoutine(1, () =>
			{
				base.ResumeGame();
				onGameEndedAndWaitingToContinueEvent.Dispatch();
			});
		}

		private void LateUpdate()
		{
			if (minigameState != MinigameState.Playing)
			{
				return;
			}

			// Backwards, because a row that leaves the screen is removed from the list.
			for (var i = tileRows.Count - 1; i >= 0; i--)
			{
				tileRows[i].UpdateVerticalPosition();
			}
		}

		public override void AddScore(int amount, bool dispatch = true)
		{
			base.AddScore(amount, dispatch);

			Events.Minigame.PianoTiles.OnScoreEarned.Dispatch(amount);
		}

		public override void AddCoins(int amount = 1, bool dispatch = true)
		{
			base.AddCoins(amount, dispatch);

			Events.Minigame.PianoTiles.OnCoinEarned.Dispatch(amount);
		}

		private void SpawnTileRows(bool forceNoCoin = false)
		{
			// The bonus sequence replaces a normal row on the first spawn after the counter passes
			// the interval. With an interval of 10, it needs 11 counted rows.
			if (rowsClearedForBonus > MinigameSettingsSheet.PianoTiles.BonusTilesInterval)
			{
				rowsClearedForBonus = 0;
				SpawnBonusTiles();
				return;
			}

			// The integer Range excludes its upper bound, so this picks a lane from 0 to
			// gridSize.x - 1.
			var randomIndex = UnityEngine.Random.Range(0, gridSize.x);

			SpawnSingleTileRow(randomIndex, forceNoCoin);
		}

		private void SpawnStartTiles()
		{
			for (var i = 0; i < EMPTY_START_TILES; i++)
			{
				SpawnEmptyTileRow();
			}
		}

		private void SpawnBonusTiles()
		{
			var length = MinigameSettingsSheet.PianoTiles.BonusTilesLength;
			Action startAction = () => { drumMachine.FadeOutBonusAudio(); };
			Action endAction = () => { drumMachine.FadeInBonusAudio(); };

			// Bonus rows have no note lane (-1), and only the first carries the callback that runs
			// FadeOutBonusAudio when it enters the screen.
			for (var i = 0; i < length; i++)
			{
				if (i == 0)
				{
					SpawnSingleTileRow(-1, true, false, 1, true, false, startAction);
					continue;
				}

				SpawnSingleTileRow(-1, true, false, 1, true);
			}

			// Runs EMPTY_ROWS_POST_BONUS + 1 times. The last pass is an auto-cleared empty row
			// that also carries the FadeInBonusAudio callback.
			for (var i = 0; i <= EMPTY_ROWS_POST_BONUS; i++)
			{
				if (i == EMPTY_ROWS_POST_BONUS)
				{
					SpawnSingleTileRow(-1, true, true, 1, false, true, endAction);
					continue;
				}

				SpawnEmptyTileRow();
			}
		}

		private void SpawnEmptyTileRow()
		{
			SpawnSingleTileRow(-1, true, true, 1, false, true);
		}

		private void SpawnSingleTileRow(int noteIndex, bool forceNoCoin = false, bool emptyNoteTile = false,
			int length = 1, bool bonusTile = false, bool autoClear = false, Action onEnterScreenCallback = null)
		{
			var tiles = new PianoTilesTile[gridSize.x];

			// With no rows yet, the first row's centre sits half a tile above the bottom edge.
			// Later rows go one tile height above the last row.
			var verticalStart = -screenCenter.y + HalfTile.y;

			if (tileRows.Count != 0)
			{
				verticalStart = (tileRows[tileRows.Count - 1].VerticalPosition + tileSize.y);
			}

			var tileRow = new PianoTilesTileRow();

			for (var i = 0; i < gridSize.x; i++)
			{
				// Skips the note lane only for empty rows that have a real note index. With -1
				// every lane is filled.
				if (emptyNoteTile && i == noteIndex)
				{
					continue;
				}

				var tile = SimplePool.Spawn(tilePrefab, transform);
				// Lane i is centred at the left edge plus half a width plus i widths.
				tile.transform.position =
					new Vector3(-screenCenter.x + HalfTile.x + (i * tileSize.x), verticalStart);

				tile.Initialize(tileRow, bonusTile, autoClear);

				tiles[i] = tile;
			}

			var coins = 0;

			if (!forceNoCoin && !bonusTile)
			{
				// A coin needs the cooldown to be past its limit and a random roll below
				// ChanceForCoin, so a higher setting makes coins more frequent.
				if (currentCoinCooldown > coinCooldown && UnityEngine.Random.value < MinigameSettingsSheet.PianoTiles.ChanceForCoin)
				{
					coins = 1;
					currentCoinCooldown = 0;
				}

				// The cooldown counts every eligible row, including the one that just got a coin,
				// so after a coin it restarts at 1.
				currentCoinCooldown++;
			}

			if (bonusTile)
			{
				// The integer Range excludes the maximum, so the defaults 2 and 4 give 2 or 3
				// coins.
				coins = UnityEngine.Random.Range(minBonusTileAmount, maxBonusTileAmount);
			}

			tileRow.Initialize(tiles, verticalStart, coins, noteIndex, onEnterScreenCallback);
			tileRows.Add(tileRow);
		}

		public void DespawnTileRow(PianoTilesTileRow tileRow)
		{
			for (var i = 0; i < tileRow.Tiles.Length; i++)
			{
				if (tileRow.Tiles[i] != null)
				{
					SimplePool.Despawn(tileRow.Tiles[i]);
				}
			}

			tileRows.Remove(tileRow);
			// rowsCleared also serves as CurrentLevel for the base class.
			rowsCleared++;

			// Hi-hat starts at 50 rows. Because it is then already playing, the else branch can
			// start percussion once 100 is reached.
			if (rowsCleared >= HI_HAT_ROW_CLEARS && !hiHatPlaying)
			{
				hiHatPlaying = true;
				drumMachine.FadeInHiHatAudio();
			}
			else if (rowsCleared >= PERCUSSION_ROW_CLEARS && !percussionPlaying)
			{
				percussionPlaying = true;
				drumMachine.FadeInPercussionAudio();
			}

			// A replacement is spawned only when removal brings the list down to gridSize.y rows,
			// which keeps the row count steady.
			if (tileRows.Count == gridSize.y)
			{
				SpawnTileRows(false);

				// Only rows whose note tile is still present count toward the bonus. The increment
				// comes after the spawn, so it is first checked on the next spawn.
				if (tileRow.NoteIndex != -1 && tileRow.Tiles[tileRow.NoteIndex] != null)
				{
					rowsClearedForBonus++;
				}
			}
		}

		private void CalculateTileSize()
		{
			worldScreenHeight = gameCamera.orthographicSize * 2;
			// orthographicSize is half the visible world height, so each row gets an equal share
			// of the screen height plus heightSpace.
			tileSize = new Vector2(TILE_SIZE_X, (worldScreenHeight / gridSize.y) + heightSpace);
		}

		public bool IsTileOutOfLowerBounds(float position)
		{
			// True once a row centre is more than half a tile below the bottom edge, i.e. the
			// whole tile has left the screen.
			return position < -screenCenter.y - HalfTile.y;
		}

		public bool IsTileOnScreen(float position)
		{
			// True once a row centre is less than half a tile above the top edge, i.e. part of the
			// tile is visible.
			return position < screenCenter.y + HalfTile.y;
		}

		public bool IsOutOfLowerBounds(float position)
		{
			return position < -screenCenter.y;
		}

		public PianoTilesTile GetFirstTile()
		{
			// Index 1 skips the row at index 0. The list needs at least two rows, and row 1 must
			// have a note index.
			var firstRow = tileRows[1];
			return firstRow.Tiles[firstRow.NoteIndex];
		}

		public PianoTilesTile GetFirstUnclearedTile()
		{
			// Rows are appended upward, so this scan finds the lowest uncleared note tile, and it
			// returns null when none is left.
			for (var i = 0; i < tileRows.Count; i++)
			{
				for (var j = 0; j < tileRows[i].Tiles.Length; j++)
				{
					if (tileRows[i].Tiles[j].IsUnclearedNoteBlock())
					{
						return tileRows[i].Tiles[j];
					}
				}
			}

			return null;
		}

		void IOnPause.OnPause(bool isPaused)
		{
			startupTween.Pause(isPaused);

			// Outside Playing and Paused the ramp is left alone, so after EndPlay an unpause does
			// not restart it.
			if (minigameState == MinigameState.Playing || minigameState == MinigameState.Paused)
			{
				moveSpeedTween.Pause(isPaused);
			}
		}
	}
}
