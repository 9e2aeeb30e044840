/*
 * Collects the tuning of the three minigames in one serializable row, each private field filled
 * from the column its Column attribute names and exposed through a read-only property.
 * MinigameSettingsSheet reads the record at index 0 and forwards these properties into its
 * per-game nested classes.
 */
using System;
using Pelsara.Framework.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// The tuning values of the three minigames in one row; the column prefix names the game.
    /// </summary>
    [Serializable]
    public class MinigameSettingsRecord
    {
        /// <summary>
        /// Headers use the Game.Value form while field and property drop the dot, so the
        /// MatchThree.ScorePerGem column fills matchThreeScorePerGem and MatchThreeScorePerGem;
        /// renaming a field needs no sheet change, but renaming a header must be mirrored in Name.
        /// </summary>
        [SerializeField, Column(Name = "MatchThree.ScorePerMoveLeft")]
        private int matchThreeScorePerMoveLeft;

        [SerializeField, Column(Name = "MatchThree.CoinPerScore")]
        private int matchThreeCoinPerScore;

        [SerializeField, Column(Name = "MatchThree.MovesPerRound")]
        private int matchThreeMovesPerRound;

        /// <summary>
        /// The first target and its per-level increase are separate integer columns; this record
        /// does not combine them into a level's target.
        /// </summary>
        [SerializeField, Column(Name = "MatchThree.FirstTargetScore")]
        private int matchThreeFirstTargetScore;

        [SerializeField, Column(Name = "MatchThree.TargetScoreIncreasePerLevel")]
        private int matchThreeTargetScoreIncreasePerLevel;

        [SerializeField, Column(Name = "MatchThree.ScorePerGem")]
        private int matchThreeScorePerGem;

        [SerializeField, Column(Name = "PianoTiles.CoinPerScore")]
        private int pianoTilesCoinPerScore;

        /// <summary>
        /// The speeds and the time to reach maximum speed are float; nothing here checks that the
        /// minimum stays at or below the maximum.
        /// </summary>
        [SerializeField, Column(Name = "PianoTiles.MinimumSpeed")]
        private float pianoTilesMinimumSpeed;

        [SerializeField, Column(Name = "PianoTiles.MaximumSpeed")]
        private float pianoTilesMaximumSpeed;

        [SerializeField, Column(Name = "PianoTiles.TimeTillMaximumSpeed")]
        private float pianoTilesTimeTillMaximumSpeed;

        [SerializeField, Column(Name = "PianoTiles.ScorePerTileClear")]
        private int pianoTilesScorePerTileClear;

        [SerializeField, Column(Name = "PianoTiles.BonusTilesInterval")]
        private int pianoTilesBonusTilesInterval;

        [SerializeField, Column(Name = "PianoTiles.BonusTilesLength")]
        private int pianoTilesBonusTilesLength;

        /// <summary>
        /// This is the only other float among the PianoTiles settings; its cooldown and the pickup
        /// counts below are int.
        /// </summary>
        [SerializeField, Column(Name = "PianoTiles.ChanceForCoin")]
        private float pianoTilesChanceForCoin;

        [SerializeField, Column(Name = "PianoTiles.CoinCooldown")]
        private int pianoTilesCoinCooldown;

        /// <summary>
        /// Minimum and maximum pickup counts are read independently, so their order is not
        /// enforced.
        /// </summary>
        [SerializeField, Column(Name = "PianoTiles.CoinsPickupCountMinimum")]
        private int pianoTilesCoinsPickupCountMinimum;

        [SerializeField, Column(Name = "PianoTiles.CoinsPickupCountMaximum")]
        private int pianoTilesCoinsPickupCountMaximum;

        /// <summary>
        /// Each game has its own CoinPerScore column, so changing one game's coin rate leaves the
        /// others as they are.
        /// </summary>
        [SerializeField, Column(Name = "PlanetHop.CoinPerScore")]
        private int planetHopCoinPerScore;

        [SerializeField, Column(Name = "PlanetHop.ScorePerPlanetHop")]
        private int planetHopScorePerPlanetHop;

        [SerializeField, Column(Name = "PlanetHop.ScorePerStar")]
        private int planetHopScorePerStar;

        [SerializeField, Column(Name = "PlanetHop.PlanetsTillMaxDifficulty")]
        private int planetHopPlanetsTillMaxDifficulty;

        /// <summary>
        /// This is the last column of the row; a new setting needs a field with its Column
        /// attribute here, a getter below and, to reach it through MinigameSettingsSheet, a
        /// forwarder there.
        /// </summary>
        [SerializeField, Column(Name = "PlanetHop.DifficultPartPerParts")]
        private int planetHopDifficultPartPerParts;

        /// <summary>
        /// These are getters only: this class offers no way to change the values once deserialized.
        /// </summary>
        public int MatchThreeScorePerMoveLeft => matchThreeScorePerMoveLeft;
        public int MatchThreeCoinPerScore => matchThreeCoinPerScore;
        public int MatchThreeMovesPerRound => matchThreeMovesPerRound;
        public int MatchThreeFirstTargetScore => matchThreeFirstTargetScore;
        public int MatchThreeTargetScoreIncreasePerLevel => matchThreeTargetScoreIncreasePerLevel;
        public int MatchThreeScorePerGem => matchThreeScorePerGem;
        public int PianoTilesCoinPerScore => pianoTilesCoinPerScore;
        public float PianoTilesMinimumSpeed => pianoTilesMinimumSpeed;
        public float PianoTilesMaximumSpeed => pianoTilesMaximumSpeed;
        public float PianoTilesTimeTillMaximumSpeed => pianoTilesTimeTillMaximumSpeed;
        public int PianoTilesScorePerTileClear => pianoTilesScorePerTileClear;
        public int PianoTilesBonusTilesInterval => pianoTilesBonusTilesInterval;
        public int PianoTilesBonusTilesLength => pianoTilesBonusTilesLength;
        public float PianoTilesChanceForCoin => pianoTilesChanceForCoin;
        public int PianoTilesCoinCooldown => pianoTilesCoinCooldown;
        public int PianoTilesCoinsPickupCountMinimum => pianoTilesCoinsPickupCountMinimum;
        public int PianoTilesCoinsPickupCountMaximum => pianoTilesCoinsPickupCountMaximum;
        public int PlanetHopCoinPerScore => planetHopCoinPerScore;
        public int PlanetHopScorePerPlanetHop => planetHopScorePerPlanetHop;
        public int PlanetHopScorePerStar => planetHopScorePerStar;
        public int PlanetHopPlanetsTillMaxDifficulty => planetHopPlanetsTillMaxDifficulty;
        public int PlanetHopDifficultPartPerParts => planetHopDifficultPartPerParts;
    }
}
