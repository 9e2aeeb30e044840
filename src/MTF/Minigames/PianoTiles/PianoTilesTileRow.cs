/*
 * Drives one row of a piano-tiles lane. Initialize marks one column as the note tile, or with note
 * index -1 makes a bonus row that starts cleared, and then scatters coin or bonus tiles over the
 * other columns. Each frame, UpdateVerticalPosition scrolls the row down, fires its on-screen
 * callback once, ticks the drum machine as beat points pass the lower bound, and moves the tiles
 * with it. When the row leaves the bottom, an uncleared row ends play and a cleared row is
 * despawned through PianoTilesManager. The two tween methods move the row back up.
 */
using UnityEngine;
using Pelsara.MTF.General;
using Pelsara.MTF.Sheets;
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace Pelsara.MTF.Minigames.PianoTiles
{
    public class PianoTilesTileRow
    {
        /// <summary>
        /// The row is split into this many evenly spaced beat points, which CheckIfShouldPlayBeat
        /// uses.
        /// </summary>
        private const int BEATS_PER_TILE = 4;

        #region Private Members
        private float verticalPosition;

        private PianoTilesTile[] tiles;

        private int noteIndex;

        /// <summary>
        /// Set by ClearRow when the note is hit, or from the start for bonus rows and for rows
        /// whose note slot is null. At the bottom bound it decides between ending play and
        /// despawning.
        /// </summary>
        private bool isCleared = false;

        private bool isBonus = false;

        private Action onScreenEnterCallback;
        /// <summary>
        /// Guards onScreenEnterCallback so it runs only on the first frame the row counts as on
        /// screen.
        /// </summary>
        private bool isOnScreen;

        /// <summary>
        /// Holds one flag per beat point so each drum tick sounds only once for this row.
        /// </summary>
        private bool[] beatsPlayed = new bool[BEATS_PER_TILE];

        private Tween GoToPositionRelativeTween; 
        #endregion

        #region Properties
        public float VerticalPosition
        {
            get { return verticalPosition; }
        }

        public PianoTilesTile[] Tiles
        {
            get { return tiles; }
        }

        public int NoteIndex
        {
            get { return noteIndex; }
        }
        #endregion

        public void Initialize(PianoTilesTile[] tiles, float verticalPosition, int coinsAmount, int noteIndex, Action onScreenEnterCallback)
        {
            this.tiles = tiles;
            this.verticalPosition = verticalPosition;
            this.noteIndex = noteIndex;
            this.onScreenEnterCallback = onScreenEnterCallback;

            // Index -1 means there is no note. The row becomes a bonus row and counts as cleared,
            // so passing the bottom despawns it instead of ending play.
            if (noteIndex == -1)
            {
                isBonus = true;
                isCleared = true;
            }
            else
            {
                SetNoteTile();
            }

            if (coinsAmount > 0)
            {
                SetCoins(coinsAmount);
            }


        }

        private void SetCoins(int amount)
        {
            // The candidates are every column except the note column, so with noteIndex -1 every
            // column qualifies. Each pick is removed from the list, which keeps coins on distinct
            // columns. For example, four tiles with noteIndex 2 give candidates 0, 1 and 3, and
            // amount 2 takes two of them.
            List<int> indexList = new List<int>();
            for (int i = 0; i < tiles.Length; i++)
            {
                if (i != noteIndex)
                {
                    indexList.Add(i);
                }
            }

            for (int i = 0; i < amount; i++)
            {
                int listIndex = UnityEngine.Random.Range(0, indexList.Count);

                int coinIndex = indexList[listIndex];
                indexList.RemoveAt(listIndex);
                if (isBonus)
                {
                    tiles[coinIndex].SetAsBonusTile(true);
                }
                else
                {
                    tiles[coinIndex].SetAsCoinTile();
                }

            }
        }

        private void SetNoteTile()
        {
            // A null tile in the note slot can't be hit, so the row counts as already cleared.
            if (tiles[noteIndex] != null)
            {
                tiles[noteIndex].SetAsNoteTile(noteIndex);
            }
            else
            {
                isCleared = true;
            }
        }

        public void ResetNoteTile()
        {
            // Empty and bonus rows have no note tile and stay cleared.
            if (noteIndex == -1)
            {
                return;
            }

            isCleared = false;
            if(tiles[noteIndex] != null)
            {
                tiles[noteIndex].ResetTile();
            }
        }

        public void ClearRow()
        {
            isCleared = true;
            int scorePerTileClear = MinigameSettingsSheet.PianoTiles.ScorePerTileClear;
            PianoTilesManager.Instance.AddScore(scorePerTileClear);
        }

        public void UpdateVerticalPosition()
        {
            // MoveSpeed is scaled by deltaTime, so the row falls in units per second whatever the
            // frame rate.
            verticalPosition -= PianoTilesManager.Instance.MoveSpeed* Time.deltaTime;

            if(!isOnScreen && PianoTilesManager.Instance.IsTileOnScreen(verticalPosition))
            {
                isOnScreen = true;
                if(onScreenEnterCallback != null)
                {
                    onScreenEnterCallback();
                }
            }

            CheckIfShouldPlayBeat();

            for (int i = 0; i < tiles.Length; i++)
            {
                if(tiles[i] != null)
                {
                    tiles[i].UpdateVerticalPosition(verticalPosition);
                }
            }


            // If the row is still uncleared here, the note tile was missed. That tile is flagged
            // as wrong and passed to EndPlay.
            if (PianoTilesManager.Instance.IsTileOutOfLowerBounds(verticalPosition))
            {
                if (!isCleared)
                { 
                    PianoTilesTile noteTile = tiles[noteIndex];
                    noteTile.ToggleWrongTile(true);
                    PianoTilesManager.Instance.EndPlay(true, noteTile);
                }
                else
                {
                    PianoTilesManager.Instance.DespawnTileRow(this);
                }
            }
        }

        private void CheckIfShouldPlayBeat()
        {
            // Beat i sits i quarter-tile heights above the row's bottom edge. For example, tile
            // height 2 puts the beats at bottom +0, +0.5, +1.0 and +1.5, and each one ticks once
            // as it drops below the lower bound.
            float bottomOfRow = verticalPosition - PianoTilesManager.Instance.HalfTile.y;

            for (int i = 0; i < BEATS_PER_TILE; i++)
            {
                if (!beatsPlayed[i])
                {
                    float beatHeight = bottomOfRow + (i * PianoTilesManager.Instance.TileSize.y / BEATS_PER_TILE);
                    if (PianoTilesManager.Instance.IsOutOfLowerBounds(beatHeight))
                    {
                        PianoTilesManager.Instance.DrumMachine.Tick();
                        beatsPlayed[i] = true;
                    }
                }
            }
        }

        public void GoUpOneTile()
        {
            float endVerticalPosition = verticalPosition + PianoTilesManager.Instance.TileSize.y;
            // Tweens the row up by one tile height over half a second and moves the tiles on each
            // step. No tween handle is kept, and the row is not despawned during this move.
            DOTween.To(() => { return verticalPosition; }, x => {

                verticalPosition = x;

                for (int i = 0; i < tiles.Length; i++)
                {
                    if (tiles[i] != null)
                    {
                        tiles[i].UpdateVerticalPosition(verticalPosition);
                    }
                }
            }, endVerticalPosition, 0.5f).SetEase(Ease.InOutQuad);
        }

        public void GoToPositionRelative(float relativePosition)
        {
            float endVerticalPosition = verticalPosition + relativePosition;
            // The tween is stored so UpdateTweenVerticalPosition can kill it once the row has
            // despawned.
            GoToPositionRelativeTween = DOTween.To(() => { return verticalPosition; }, UpdateTweenVerticalPosition, endVerticalPosition, 0.5f).SetEase(Ease.InOutQuad);
        }

        private void UpdateTweenVerticalPosition(float tweenVerticalPosition)
        {
            verticalPosition = tweenVerticalPosition;
            for (int i = 0; i < tiles.Length; i++)
            {
                if (tiles[i] != null)
                {
                    tiles[i].UpdateVerticalPosition(verticalPosition);
                }
            }

            // A row that crosses the lower bound during this tween is despawned whether or not it
            // is cleared. The tween is then killed so it stops driving the despawned row.
            if (PianoTilesManager.Instance.IsTileOutOfLowerBounds(verticalPosition))
            {
                PianoTilesManager.Instance.DespawnTileRow(this);
                GoToPositionRelativeTween.Kill();
            }
        }
    }
}
