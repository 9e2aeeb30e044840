/*
 * Gives minigame code static access to tuning values, for example
 * MinigameSettingsSheet.PlanetHop.ScorePerStar, without holding a sheet reference. Instance loads
 * the asset from Resources on first use, Record takes its row at index 0, and each nested class
 * forwards a property of that row unchanged, reading through Instance on every call.
 */
using System;
using Pelsara.Framework.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Minigame tuning: a transposed worksheet with one column of values, read as a single
    /// MinigameSettingsRecord and offered per game.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(MinigameSettingsSheet), menuName = "Sheets/" + nameof(MinigameSettingsSheet))]
    public class MinigameSettingsSheet : Sheet<MinigameSettingsRecord>
    {
        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "Minigame Settings"; }
        }

        /// <summary>
        /// Returning true tells the Sheet base class to read the worksheet transposed; Record then
        /// takes only index 0.
        /// </summary>
        public override bool IsTransposed
        {
            get { return true; }
        }

        private static MinigameSettingsSheet instance;

        public static MinigameSettingsSheet Instance
        {
            get
            {
                // Unity's null test also counts a destroyed asset as missing; the asset must carry
                // the class name and sit in a Resources folder, and a failed load is retried and
                // logged on every access.
                if (instance == null)
                {
                    instance = Resources.Load<MinigameSettingsSheet>(typeof(MinigameSettingsSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no MinigameSettingsSheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Rows after the first are never read by the forwarders below.
        /// </summary>
        private static MinigameSettingsRecord Record
        {
            get { return Instance[0]; }
        }

        /// <summary>
        /// Property names match the record's after its game prefix, so MatchThree.MovesPerRound
        /// returns Record.MatchThreeMovesPerRound.
        /// </summary>
        public static class MatchThree
        {
            public static int ScorePerMoveLeft => Record.MatchThreeScorePerMoveLeft;
            public static int CoinPerScore => Record.MatchThreeCoinPerScore;
            public static int MovesPerRound => Record.MatchThreeMovesPerRound;
            public static int FirstTargetScore => Record.MatchThreeFirstTargetScore;
            public static int TargetScoreIncreasePerLevel => Record.MatchThreeTargetScoreIncreasePerLevel;
            public static int ScorePerGem => Record.MatchThreeScorePerGem;
        }

        /// <summary>
        /// Speeds, the time till maximum speed and the coin chance are float; the other PianoTiles
        /// values are int, as in the record.
        /// </summary>
        public static class PianoTiles
        {
            public static int CoinPerScore => Record.PianoTilesCoinPerScore;
            public static float MinimumSpeed => Record.PianoTilesMinimumSpeed;
            public static float MaximumSpeed => Record.PianoTilesMaximumSpeed;
            public static float TimeTillMaximumSpeed => Record.PianoTilesTimeTillMaximumSpeed;
            public static int ScorePerTileClear => Record.PianoTilesScorePerTileClear;
            public static int BonusTilesInterval => Record.PianoTilesBonusTilesInterval;
            public static int BonusTilesLength => Record.PianoTilesBonusTilesLength;
            public static float ChanceForCoin => Record.PianoTilesChanceForCoin;
            public static int CoinCooldown => Record.PianoTilesCoinCooldown;
            public static int CoinsPickupCountMinimum => Record.PianoTilesCoinsPickupCountMinimum;
            public static int CoinsPickupCountMaximum => Record.PianoTilesCoinsPickupCountMaximum;
        }

        /// <summary>
        /// A new record field becomes reachable here only once a forwarder like these is added.
        /// </summary>
        public static class PlanetHop
        {
            public static int CoinPerScore => Record.PlanetHopCoinPerScore;
            public static int ScorePerPlanetHop => Record.PlanetHopScorePerPlanetHop;
            public static int ScorePerStar => Record.PlanetHopScorePerStar;
            public static int PlanetsTillMaxDifficulty => Record.PlanetHopPlanetsTillMaxDifficulty;
            public static int DifficultPartPerParts => Record.PlanetHopDifficultPartPerParts;
        }
    }
}
