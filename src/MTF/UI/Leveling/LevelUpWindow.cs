/*
 * Runs the level-up presentation once the window is shown. A routine marks the game as in a
 * sequence, waits a second, plays the pet's level-up animation and advances the player's level if
 * ready. It then shows the level reward display, a coin screen and one screen per unlocked item in
 * turn, returns the pet to idle, closes and opens the main room. Each step yields on the previous
 * enumerator, so the screens appear strictly one after another. OnGetLoadables queues the next
 * level's unlockable textures for loading with the window.
 */
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Audio;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.WindowManager;
using Pelsara.MTF.Unlocking;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Leveling
{
    [RequireComponent(typeof(Window))]
    public class LevelUpWindow : SingletonWindow<LevelUpWindow>, IOnWindowGetLoadables, IOnWindowShown
    {
        [SerializeField] private GenericRewardGUISubPrefab genericRewardGUI;
        [SerializeField] private LevelUpRewardGUI levelRewardGUI;

        private void StartLevelUpSequence()
        {
            Pelsara.Framework.Routines.Routine.Start(LevelUpSequenceEnumerator());
        }

        private IEnumerator LevelUpSequenceEnumerator()
        {
            // Paired with the Deactivate call after the last reward screen, both using this window
            // as the argument.
            GameState.InSequence.Activate(this);
            
            yield return new WaitForSeconds(1.0f);
            
            ActiveTamagotchiVisual.Instance.SetAllowAudio(true);
            ActiveTamagotchiVisual.Instance.PlayAnimation(TamagotchiAnimatorStates.LevelUpStart, 0.0f);
            
            // Computed before LevelUp: a ready player at index 4 sees the unlockables and coins
            // for index 5. Otherwise the current index's unlockables are shown and no coins are
            // granted.
            int nextPlayerLevelIndex = PlayerData.Instance.LevelIndex;

            if (PlayerData.Instance.IsReadyToLevel)
            {
                nextPlayerLevelIndex++;
            }
            
            var unlockablesForLevel = Unlockables.GetUnlockablesForLevel(nextPlayerLevelIndex);

            var coinGainForNextLevel = 0;
            
            if (PlayerData.Instance.IsReadyToLevel)
            {
                coinGainForNextLevel = PlayerLevelSheet.GetCoinReward(nextPlayerLevelIndex);
                // The coin reward is read before LevelUp changes the player's level.
                PlayerData.Instance.LevelUp();
            }
            
            yield return levelRewardGUI.ShowEnumerator();

            // A gain of zero, including the not-ready case, skips the coin screen.
            if (coinGainForNextLevel > 0)
            {
                var manager = (TamagotchiAudioManager)Services.AudioService;
                
                // The first callback plays audio, dispatches the reward event, adds the coins and
                // reports a level_up virtual transaction; the second dispatches the
                // tap-to-continue event.
                yield return genericRewardGUI.Instance.ShowEnumerator(CurrencyID.Coins.Icon, CurrencyID.Coins.GetLocalizedGainTextWithAmount(coinGainForNextLevel), () =>
                {
                    manager.PlayEarnCurrencyAudio(CurrencyID.Coins);
                    
                    Events.Game.LevelUp.OnCoinReward.Dispatch();
                    
                    CurrencyID.Coins.Add(coinGainForNextLevel);
                    
                    VirtualTransactionEvents.SendAddCurrency(VirtualTransactionEvent.VirtualTransactionType.level_up,
                        CurrencyID.Coins, coinGainForNextLevel);
                }, Events.Game.LevelUp.OnCoinRewardTapToContinue.Dispatch);
            }

            // One screen per unlockable, each awaited in list order.
            for (var i = 0; i < unlockablesForLevel.Count; i++)
            {
                var unlockable = unlockablesForLevel[i];
                
                yield return genericRewardGUI.Instance.ShowEnumerator(unlockable.GUITexture, 
                    LocalizationKeys.LevelUpUnlocked.FormatLocalized(unlockable.DisplayName), () => Events.Game.LevelUp.OnReward.Dispatch(unlockable),
                    () => Events.Game.LevelUp.OnRewardTapToContinue.Dispatch(unlockable));
            }
            
            ActiveTamagotchiVisual.Instance.PlayAnimation(TamagotchiAnimatorStates.Idle, 0.0f);
            
            GameState.InSequence.Deactivate(this);
            
            // The window closes before the main room opens, and the routine waits until that room
            // window reports it is shown.
            Window.Close();
            
            yield return WindowID.RoomWindowIDs.MainRoom.Window.Open().WaitForShow();
        }

        public void OnGetLoadables(LoadBatch loadBatch)
        {
            // Uses LevelIndex + 1, which matches the sequence's level only when the player is
            // ready to level.
            var levelUnlockables = Unlockables.GetUnlockablesForLevel(PlayerData.Instance.LevelIndex + 1);

            foreach (var unlockable in levelUnlockables)
            {
                loadBatch.Add(unlockable.GUITexture);
            }
        }

        void IOnWindowShown.OnWindowShown()
        {
            StartLevelUpSequence();
        }
    }
}
