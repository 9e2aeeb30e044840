using System;
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.Ads;
using UnityEngine;

namespace Pelsara.MTF.Minigames
{
    /// <summary>
    /// The part every minigame shares: score and coins, pause, one continue offer (a rewarded ad)
    /// when the player fails, and the end of the game, which pays the coins (score converted at
    /// CoinPerScore, doubled by the coin doubler), the playing activity's happiness and XP, keeps
    /// the high score and tells the window through OnGameFinishedEvent.
    /// </summary>
    public abstract class MinigameManager<T> : SingletonBehaviour<T> where T : MinigameManager<T>
    {
        /// <summary>
        /// WaitingToPlay is the default, so a new game waits for its first input.
        /// </summary>
        public enum MinigameState
        {
            WaitingToPlay,
            Playing,
            Paused,
            Ended,
            EndedAndWaitingToContinue,
            Finished
        }

        public MinigameState minigameState;

        private int score;
        private int coins;

        private bool continueOffered;
        private bool continueAccepted;
        private int intermediateScore;
        private int intermediateLevel;

        private Events.Event onCoinsChangedEvent = new Events.Event();
        private Events.Event onScoreChangedEvent = new Events.Event();
        protected Events.Event onGameStartedEvent = new Events.Event();
        protected Events.Event onGameEndedAndWaitingToContinueEvent = new Events.Event();
        private Events.Event onGameFinishedEvent = new Events.Event();

        public event Action OnCoinsChangedEvent
        {
            add { onCoinsChangedEvent += value; }
            remove { onCoinsChangedEvent -= value; }
        }

        public event Action OnScoreChangedEvent
        {
            add { onScoreChangedEvent += value; }
            remove { onScoreChangedEvent -= value; }
        }

        public event Action OnGameStartedEvent
        {
            add { onGameStartedEvent += value; }
            remove { onGameStartedEvent -= value; }
        }

        public event Action OnGameEndedAndWaitingToContinueEvent
        {
            add { onGameEndedAndWaitingToContinueEvent += value; }
            remove { onGameEndedAndWaitingToContinueEvent -= value; }
        }

        /// <summary>
        /// Raised last when the game ends, once Coins and Score hold the final results.
        /// </summary>
        public event Action OnGameFinishedEvent
        {
            add { onGameFinishedEvent += value; }
            remove { onGameFinishedEvent -= value; }
        }

        public int Score
        {
            get { return score; }
        }

        /// <summary>
        /// Coins picked up while playing; after the end, every coin paid for this game.
        /// </summary>
        public int Coins
        {
            get { return coins; }
        }

        public abstract MinigameID MinigameID { get; }
        protected abstract TutorialID TutorialID { get; }
        protected abstract VirtualTransactionEvent.VirtualTransactionType VirtualTransactionType { get; }

        /// <summary>
        /// How far the player got (level, rows, hops), for analytics.
        /// </summary>
        protected abstract int CurrentLevel { get; }

        /// <summary>
        /// Points of score that make one coin at the end.
        /// </summary>
        protected abstract int CoinPerScore { get; }

        /// <summary>
        /// The game keeps the player in a sequence (no interrupting windows) until the score
        /// window sends them back to the arcade.
        /// </summary>
        protected virtual void Start()
        {
            GameState.InSequence.Activate(ActivityID.Playing);
        }

        protected virtual void StartGame()
        {
            minigameState = MinigameState.Playing;
            MissionStartedEvent.Send(!TutorialID.IsComplete, MinigameID.EnumItemGuid, MinigameID.Name, PlayerData.HighScores.GetHighScore(MinigameID));
            onGameStartedEvent.Dispatch();
        }

        /// <summary>
        /// The first input of a game starts it; the first one after a continue resumes play.
        /// </summary>
        public void TryStartGame()
        {
            if (minigameState == MinigameState.WaitingToPlay)
            {
                StartGame();
            }
            else if (minigameState == MinigameState.EndedAndWaitingToContinue)
            {
                minigameState = MinigameState.Playing;
                onGameStartedEvent.Dispatch();
            }
        }

        /// <summary>
        /// The player failed: once per game, outside its tutorial, a continue is offered when an ad
        /// can be shown; otherwise, or when it is declined, the game ends.
        /// </summary>
        public void TryToEndGame()
        {
            if (minigameState == MinigameState.Finished)
            {
                return;
            }

            minigameState = MinigameState.Ended;

            WatchAdDialogWindow watchAdDialog = WatchAdDialogWindow.Instance;
            if (continueOffered || TutorialID.IsActive || watchAdDialog == null || !watchAdDialog.CanShowContinueAd)
            {
                EndGame();
                return;
            }

            continueOffered = true;
            intermediateScore = score;
            intermediateLevel = CurrentLevel;
            watchAdDialog.ShowContinueGame(accepted =>
            {
                continueAccepted = accepted;
                if (accepted)
                {
                    ResumeGame();
                }
                else
                {
                    EndGame();
                }
            });
        }

        /// <summary>
        /// The continue was watched; the game waits for the player's next input to play on.
        /// </summary>
        protected virtual void ResumeGame()
        {
            minigameState = MinigameState.EndedAndWaitingToContinue;
        }

        protected virtual void EndGame()
        {
            minigameState = MinigameState.Finished;

            bool isTutorial = !TutorialID.IsComplete;
            int highScore = PlayerData.HighScores.GetHighScore(MinigameID);

            coins += score / CoinPerScore;
            if (StoreItem.CoinDoubler.IsOwned)
            {
                coins *= 2;
            }

            if (coins > 0)
            {
                CurrencyID.Coins.Add(coins);
                VirtualTransactionEvents.SendAddCurrency(VirtualTransactionType, CurrencyID.Coins, coins);
            }

            PlayerData.HighScores.SetHighScore(MinigameID, score);

            // Playing fills happiness by the coins earned and pays its costs; the XP follows the
            // happiness given, even when the pet is already happy. Performing saves the player.
            ActivityID.Playing.Perform(coins * GeneralSheet.Instance[0].HappinessIncreasePerMinigameCoinEarned,
                ActivityPerformOptions.SkipCanPerformCheck | ActivityPerformOptions.IgnoreActualGain);

            if (!continueOffered)
            {
                intermediateScore = score;
                intermediateLevel = CurrentLevel;
            }

            MissionCompletedEvent.Send(isTutorial, MinigameID.EnumItemGuid, MinigameID.Name, highScore, intermediateScore, score,
                intermediateLevel, CurrentLevel, continueOffered, continueAccepted,
                continueOffered ? WatchAdDialogWindow.Instance.ContinuePlacementID.ToString() : string.Empty);

            onGameFinishedEvent.Dispatch();
        }

        public virtual void AddScore(int amount, bool dispatch = true)
        {
            score += amount;

            if (dispatch)
            {
                onScoreChangedEvent.Dispatch();
            }
        }

        public virtual void AddCoins(int amount = 1, bool dispatch = true)
        {
            coins += amount;

            if (dispatch)
            {
                onCoinsChangedEvent.Dispatch();
            }
        }

        /// <summary>
        /// Play pauses and resumes; every IOnPause on the manager and below it (pooled pieces are
        /// spawned under it) hears of it in every state.
        /// </summary>
        public void Pause(bool isPaused)
        {
            if (isPaused && minigameState == MinigameState.Playing)
            {
                minigameState = MinigameState.Paused;
            }
            else if (!isPaused && minigameState == MinigameState.Paused)
            {
                minigameState = MinigameState.Playing;
            }

            IOnPause[] listeners = GetComponentsInChildren<IOnPause>(true);
            for (int i = 0; i < listeners.Length; i++)
            {
                listeners[i].OnPause(isPaused);
            }
        }

        /// <summary>
        /// The wait stops with the manager.
        /// </summary>
        protected void StartWaitForSecondsRoutine(float seconds, Action callback)
        {
            Routine.Start(WaitForSecondsEnumerator(seconds, callback), this);
        }

        private static IEnumerator WaitForSecondsEnumerator(float seconds, Action callback)
        {
            yield return new WaitForSeconds(seconds);
            callback();
        }
    }
}
