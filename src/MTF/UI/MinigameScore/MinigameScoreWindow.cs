/*
 * Runs the single score screen shown after a minigame. Show stores the coin count, score and
 * minigame, which the items read back through this window's properties. It then calls Hide and
 * Setup on each item before opening the window. When the framework reports the window shown, a
 * routine plays each item's show animation in array order, one at a time, and skips items whose
 * ShouldBeDisplayed is false. The array order therefore sets the animation order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Routines;
using Pelsara.Localizations;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.General;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class MinigameScoreWindow : SingletonWindow<MinigameScoreWindow>, Framework.UserInterface.IOnWindowShown
    {
        /// <summary>
        /// The order of this array is the order in which items animate. OnValidate keeps it in sync
        /// with the child items.
        /// </summary>
        [SerializeField] private ScoreItemGUIBase[] itemsToBeDisplayed = null;

        private int coinCount = 0;
        private MinigameID minigameID;
        private int score;
        private Routine showRoutine = null;

        public int CoinCount
        {
            get
            {
                return this.coinCount;
            }
        }

        public MinigameID MinigameID
        {
            get
            {
                return this.minigameID;
            }
        }

        public int Score
        {
            get
            {
                return this.score;
            }
        }

        /// <summary>
        /// Runs in the editor and appends any child item not yet in the array, after the existing
        /// entries. For example, [Title, Coins] with children Title, HighScore and Coins becomes
        /// [Title, Coins, HighScore]. Entries that are no longer children stay. Children on
        /// inactive objects are not picked up, because includeInactive is left at its default.
        /// </summary>
        void OnValidate()
        {
            ScoreItemGUIBase[] childScoreItems = this.GetComponentsInChildren<ScoreItemGUIBase>();
            List<ScoreItemGUIBase> listToSerialize = new List<ScoreItemGUIBase>();
            for (int i = 0; i < childScoreItems.Length; i++)
            {
                ScoreItemGUIBase childScoreItem = childScoreItems[i];
                if (!this.itemsToBeDisplayed.Contains(childScoreItem))
                {
                    listToSerialize.Add(childScoreItem);
                }
            }
            listToSerialize.InsertRange(0, this.itemsToBeDisplayed);
            this.itemsToBeDisplayed = listToSerialize.ToArray();
        }

        public void Show(int currentCoinCount, int currentScore, MinigameID targetMinigameID)
        {
            this.coinCount = currentCoinCount;
            this.score = currentScore;
            this.minigameID = targetMinigameID;

            for (int i = 0; i < this.itemsToBeDisplayed.Length; i++)
            {
                ScoreItemGUIBase item = this.itemsToBeDisplayed[i];
                // Hide must come before Setup. DailyChallengeCompleteItemGUI's hide clears its
                // display flag, and its Setup sets the flag again, so the reverse order would
                // always suppress it. Hide also resets the visibility flag, so the item animates
                // again.
                item.Hide();
                item.Setup();
            }
            this.Window.Open();
        }

        private IEnumerator ShowEnumerator()
        {
            for (int i = 0; i < this.itemsToBeDisplayed.Length; i++)
            {
                ScoreItemGUIBase baseScoreGUIItem = this.itemsToBeDisplayed[i];
                if (baseScoreGUIItem.ShouldBeDisplayed)
                {
                    // Waits for each item to finish before the next begins.
                    yield return baseScoreGUIItem.ShowEnumerator();
                }
            }
        }

        [ContextMenu("Show Random")]
        private void ShowRandom()
        {
            // Editor test entry. The integer Random.Range excludes its maximum, giving 10–99 coins
            // and a score of 1000–9999.
            this.Show(Random.Range(10, 100), Random.Range(1000, 10000), MinigameID.Values.Random());
        }

        /// <summary>
        /// Leaving through here also ends the Playing activity in the game state sequence.
        /// </summary>
        public void Close()
        {
            this.Window.Close(true);
            GameState.InSequence.Deactivate(MTF.Activities.ActivityID.Playing);
        }

        /// <summary>
        /// Opens the minigame's own window for another run. Unlike Close, this leaves the Playing
        /// activity active.
        /// </summary>
        public void RestartMinigame()
        {
            this.Window.Close(false);
            this.minigameID.TargetWindowId.Window.Open();
        }

        void Framework.UserInterface.IOnWindowShown.OnWindowShown()
        {
            // Stops any sequence still running from an earlier showing, so two sequences never
            // animate the items at once.
            if (this.showRoutine != null)
            {
                this.showRoutine.Stop();
            }
            this.showRoutine = Routine.Start(this.ShowEnumerator(), this);
        }
    }
}
