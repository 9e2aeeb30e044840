/*
 * Runs a timed free-gift cycle. A gift timer kept in PlayerData decides whether a present is
 * available, and a pooled present object is spawned into the town scene. Tapping the present runs
 * a reward sequence that grants coins, scaled by how long the timer has been running. GiveGift
 * needs SpawnVisual to have run first, because it reads the spawned object's GiftBoxBehaviour.
 * During the sequence the back button, town interactions and the in-sequence game state are
 * locked, and once the reward window is fully closed all three are undone, the present is
 * despawned and a fresh timer starts.
 */
using System;
using static Pelsara.MTF.Events;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Core;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Gameplay.Simulation;
using Pelsara.MTF.General;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Rewards;
using Pelsara.Localizations;
using Pelsara.MTF.UI.Tamatown;
using Pelsara.Pooling;
using UnityEngine;
using System.Linq;
using Pelsara.MTF.Analytics.GameEventValues;
using Pelsara.MTF.Sheets;

namespace Pelsara.MTF.Gameplay.Gifts
{
    [DependsOn(typeof(PlayerData))]
    [DependsOn(typeof(EnvironmentService))]
    [ServiceInterface]
    [TweakableClass("General")]
    public class GiftsService : AutoRegisterService<GiftsService>
    {
        [SerializeField] private GameObject presentPrefab = null;

        GameObject spawnedPresentObject;

        /// <summary>
        /// Cached giver, kept between reads so the same tamagotchi is credited until it becomes the
        /// active one.
        /// </summary>
        TamagotchiID giftingTamagotchiID;

        public TamagotchiID GiftingTamagotchiID
        {
            // Returns null when no present is available. Otherwise it reuses the cached giver
            // while that giver differs from the active tamagotchi, or else picks a random unlocked
            // one that is neither the egg nor the active one. With no such candidate, both the
            // result and the cache become null.
            get
            {
                if (!PresentAvailable)
                {
                    return null;
                }

                TamagotchiID currentTamagotchiID = Singleton<ActiveTamagotchi>.Instance.TamagotchiID;

                if(giftingTamagotchiID != null && giftingTamagotchiID != currentTamagotchiID)
                {
                    return giftingTamagotchiID;
                }

                var availableTamagotchis = Singleton<PlayerData>.Instance.UnlockedTamagotchiIDs;
                availableTamagotchis.Remove(TamagotchiID.Egg);
                availableTamagotchis.Remove(currentTamagotchiID);

                if (availableTamagotchis.Count > 0)
                {
                    giftingTamagotchiID = availableTamagotchis.Random();
                }
                else
                {
                    giftingTamagotchiID = null;
                }
                    

                return giftingTamagotchiID;
            }
        }




        public bool PresentAvailable
        {
            // A missing timer counts as no present; only an existing, finished timer makes one
            // available.
            get { return Singleton<PlayerData>.Instance.GiftTimer != null
                    && Singleton<PlayerData>.Instance.GiftTimer.IsFinished; }
        }

        protected override void Awake()
        {
            base.Awake();
            // Initialize is deferred until the PlayerData and EnvironmentService dependencies
            // declared on the class are ready, since it reads PlayerData's timer.
            this.WaitForDependencies(Initialize);
        }

        private void Initialize()
        {
            // A new timer is started only when none exists, so an existing timer is left running.
            if (Singleton<PlayerData>.Instance.GiftTimer == null)
            {
                ResetTimer();
            }
        }

        /// <summary>
        /// The remaining time as seconds. Returns -1 if no timer is present. (very unlikely)
        /// </summary>
        public float NextGiftRemainingTime
        {
            get
            {
                if (Singleton<PlayerData>.Instance.GiftTimer == null)
                {
                    return -1;
                }

                return Singleton<PlayerData>.Instance.GiftTimer.RemainingTimeAsSeconds;
            }
        }

        private void ClearVisual()
        {
            // Outside play mode nothing is despawned or unsubscribed.
            if (!Application.isPlaying)
            {
                return;
            }

            if (spawnedPresentObject != null)
            {
                SimplePool.Despawn(spawnedPresentObject);
            }

            // Pairs with the subscription in SpawnVisual, so each spawn adds one unload handler
            // and the first clear removes it.
            EnvironmentScene.Tamatown.OnUnloadedEvent -= ClearVisual;
            spawnedPresentObject = null;
        }



        public void SpawnVisual(Transform parentTransform)
        {
            // At most one present exists at a time; repeated calls while one is spawned do
            // nothing, and the Tamatown unload hook despawns it when that scene goes away.
            if (spawnedPresentObject == null)
            {
                spawnedPresentObject = SimplePool.Spawn(presentPrefab, parentTransform);
                EnvironmentScene.Tamatown.OnUnloadedEvent += ClearVisual;
            }
        }

        public void GiveGift()
        {
            GiftBoxBehaviour giftBoxBehaviour = spawnedPresentObject.GetComponent<GiftBoxBehaviour>();
            // Taps are ignored while the box is already running its trigger, so one present cannot
            // start two reward sequences.
            if (giftBoxBehaviour.IsTriggering)
            {
                return;
            }

            DateTime startTime = Singleton<PlayerData>.Instance.GiftTimer.StartTime;
            TimeSpan timeSpan = DateTime.UtcNow - startTime;
            // The time since the timer started is cut to whole hours, divided by the gift
            // interval, rounded up and capped at 3 to pick a coin bracket. For example, 0 whole
            // hours gives bracket 0, which falls to the default and pays bracket 1 coins. With a 4
            // hour interval, 20 hours gives 5, which is capped to 3.
            float multiplier = (int)timeSpan.TotalHours / GeneralSheet.Gift.TimeBetweenGiftsInHours;

            int bracket = Mathf.Min(Mathf.CeilToInt(multiplier), 3);

            int coinAmount = 0;

            switch (bracket)
            {
                case 1:
                    coinAmount = GeneralSheet.Gift.CoinsPerGiftBracket1;
                    break;
                case 2:
                    coinAmount = GeneralSheet.Gift.CoinsPerGiftBracket2;
                    break;
                case 3:
                    coinAmount = GeneralSheet.Gift.CoinsPerGiftBracket3;
                    break;
                default:
                    coinAmount = GeneralSheet.Gift.CoinsPerGiftBracket1;
                    break;
            }

            Services.WindowService.SetAllowBackButton(false);

            GameState.InSequence.Activate(this);

            SingletonBehaviour<TamatownWindow>.Instance.AllowInteractions(false);

            // The reward window opens from the trigger callback. onClosedCallback credits the
            // coins and logs a free-gift transaction. onClosedtotalCallback then restores input,
            // leaves the sequence state, removes the present and restarts the timer.
            giftBoxBehaviour.Trigger(delegate ()
            {
                SingletonBehaviour<RewardWindow>.Instance.Show(
                    sprite: CurrencyID.Coins.GUITexture,
                    title: LocalizationKeys.GiftTitle.FormatLocalized(GiftingTamagotchiID),
                    description: CurrencyID.Coins.GetLocalizedGainTextWithAmount(coinAmount),
                    onClosedCallback: delegate ()
                    {
                        CurrencyID.Coins.Add(coinAmount);
                        VirtualTransactionEvents.SendAddCurrency(
                            VirtualTransactionEvent.VirtualTransactionType.free_gift,
                            CurrencyID.Coins,
                            coinAmount);
                    },
                    onClosedtotalCallback: delegate ()
                    {
                        Services.WindowService.SetAllowBackButton(true);

                        GameState.InSequence.Deactivate(this);

                        SingletonBehaviour<TamatownWindow>.Instance.AllowInteractions(true);

                        ClearVisual();
                        ResetTimer();
                    });
            });
        }

        private void ResetTimer()
        {
            // Drops the reference without despawning; in GiveGift this runs after ClearVisual has
            // already despawned the present.
            spawnedPresentObject = null;

            Singleton<PlayerData>.Instance.ResetGiftTimer();
        }




        [TweakAction]
        private void GiveGiftNow()
        {
            Singleton<PlayerData>.Instance.GiftTimer.SetRemainingTime(0f);
        }
    }
}
