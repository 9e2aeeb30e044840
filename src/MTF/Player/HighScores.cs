using System;
using System.Collections.Generic;
using Pelsara.MTF.Minigames;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// The best score of each minigame, by minigame key.
    /// </summary>
    [Serializable]
    public class HighScores
    {
        [SerializeField] private Dictionary<string, int> scores = new Dictionary<string, int>();

        public int GetHighScore(MinigameID minigameID)
        {
            int score;
            return scores.TryGetValue(minigameID.EnumItemGuid, out score) ? score : 0;
        }

        /// <summary>
        /// Keeps the score when it beats the high score; returns whether it did.
        /// </summary>
        public bool SetHighScore(MinigameID minigameID, int score)
        {
            if (score <= GetHighScore(minigameID))
            {
                return false;
            }

            scores[minigameID.EnumItemGuid] = score;
            return true;
        }
    }
}
