/*
 * Exercises the pet's needs, activities and evolution and the player's levels and currencies by
 * calling the game objects directly, without windows or the host's commands. The static
 * constructor points the save directory at a new temporary folder. Each instance then resets the
 * engine loop and takes the process-wide player and pet singletons, registering both with the
 * service locator only when it no longer holds the pet. Every test runs against those same two
 * objects, so the tests read a starting value (coins, diamonds, owned apples, level) and assert
 * changes from it rather than fixed amounts.
 */
using System;
using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.MTF;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Unlocking;
using UnityEngine;
using Xunit;

namespace MTF.Tests
{
    [Collection("Engine")]
    public class PetAndPlayerTests
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is made, so the variable is in
        /// place before the instance constructor touches the singletons; the GUID gives each
        /// process a folder name of its own.
        /// </summary>
        static PetAndPlayerTests()
        {
            // A save file of their own, so that the player starts new.
            Environment.SetEnvironmentVariable("MTF_DATA_DIR", Path.Combine(Path.GetTempPath(), "mtf-pet-tests-" + Guid.NewGuid().ToString("N")));
        }

        private readonly ActiveTamagotchi pet;
        private readonly PlayerData player;

        public PetAndPlayerTests()
        {
            EngineLoop.Reset();
            // Both are made once per process; other tests may have emptied the locator.
            player = Singleton<PlayerData>.Instance;
            pet = Singleton<ActiveTamagotchi>.Instance;
            // Only the pet is checked, and both are then registered together, so a locator that
            // still holds the pet is left as it is and nothing is registered a second time.
            if (!ServiceLocator.Instance.HasService<ActiveTamagotchi>())
            {
                ServiceUtility.RegisterServices(pet);
                ServiceUtility.RegisterServices(player);
            }
        }

        [Fact]
        public void NeedsFallWithTimeAndTheirActivitiesFillThem()
        {
            Stat hunger = pet.Stats[StatType.Hunger];
            hunger.SetValue(1f);
            // Half of the runout duration is expected to take a full need to about half: 1 falls
            // to 0.5, and the 0.49 to 0.51 window absorbs rounding.
            hunger.GoForwardInTime(StatTypesSheet.GetRunoutDuration(StatType.Hunger) / 2);
            Assert.InRange(hunger.Value, 0.49f, 0.51f);

            // An apple is added before the count is read, so Eat has one to consume whatever the
            // shared inventory held, and the expected count is one less.
            FoodItem.Apple.ItemInInventory.Add(1);
            int apples = FoodItem.Apple.OwnedCount;
            FoodItem.Apple.Eat();
            // Eating is expected to add exactly FillHunger to the half-empty need; with a fill of
            // 0.2 the value would land between 0.69 and 0.71.
            Assert.InRange(hunger.Value, 0.49f + FoodItem.Apple.FillHunger, 0.51f + FoodItem.Apple.FillHunger);
            Assert.Equal(apples - 1, FoodItem.Apple.OwnedCount);

            StatType.Urgency.SetValue(0.2f);
            // A full perform (1f) is expected to take urgency from 0.2 to 0.99 or more.
            Assert.True(ActivityID.Pooping.Perform(1f));
            Assert.InRange(StatType.Urgency.Value, 0.99f, 1f);
        }

        [Fact]
        public void AnActivityThatIsNotAllowedChangesNothing()
        {
            // With urgency already full, pooping is refused by both the check and Perform, and the
            // coin balance read beforehand must stay unchanged.
            StatType.Urgency.SetValue(1f);
            int coins = CurrencyID.Coins.PlayerAmount.Value;

            Assert.False(ActivityID.Pooping.CheckIfCanPerform());
            Assert.False(ActivityID.Pooping.Perform(1f));
            Assert.Equal(coins, CurrencyID.Coins.PlayerAmount.Value);
        }

        [Fact]
        public void TheEggEvolvesThroughThePhasesWhenTimeAndPointsAllow()
        {
            pet.StartNewTamagotchi();
            Assert.Equal(TamagotchiID.Egg, pet.TamagotchiID);
            // A new egg cannot evolve until its evolve timer has been completed.
            Assert.False(pet.Evolution.CanEvolve());

            TestServices.CompleteEvolveTimer(pet.Evolution);
            Assert.True(pet.Evolution.CanEvolve());
            pet.Evolution.EvolveTo(pet.Evolution.GetTamagotchiWithMostPoints());
            Assert.Equal(EvolutionPhaseID.Baby, pet.TamagotchiID.EvolutionPhaseID);
            // The timer starts again after each evolution, so CanEvolve is false straight after
            // EvolveTo.
            Assert.False(pet.Evolution.CanEvolve());

            // Vegetables count most for the toddler that likes them, over the default toddler.
            FoodItem.Carrot.ItemInInventory.Add(1);
            StatType.Hunger.SetValue(0.2f);
            FoodItem.Carrot.Eat();
            // The carrot's points are gathered before the timer runs out, but evolving still waits
            // for the timer.
            Assert.False(pet.Evolution.CanEvolve());
            TestServices.CompleteEvolveTimer(pet.Evolution);
            // The one carrot is expected to put Meganetchi ahead of every other candidate.
            Assert.Equal(TamagotchiID.Meganetchi, pet.Evolution.GetTamagotchiWithMostPoints());
            pet.Evolution.EvolveTo(TamagotchiID.Meganetchi);

            TestServices.CompleteEvolveTimer(pet.Evolution);
            pet.Evolution.EvolveTo(pet.Evolution.GetTamagotchiWithMostPoints());
            Assert.Equal(EvolutionPhaseID.Teen, pet.TamagotchiID.EvolutionPhaseID);

            TestServices.CompleteEvolveTimer(pet.Evolution);
            pet.Evolution.EvolveTo(pet.Evolution.GetTamagotchiWithMostPoints());
            Assert.Equal(EvolutionPhaseID.Adult, pet.TamagotchiID.EvolutionPhaseID);
            Assert.False(player.IsLocked(pet.TamagotchiID));

            TestServices.CompleteEvolveTimer(pet.Evolution);
            // Past the adult phase, completing the timer again allows no further evolution.
            Assert.False(pet.Evolution.CanEvolve());
        }

        [Fact]
        public void ThePlayerLevelsUpWithXPAndUnlocksTheLevelsFood()
        {
            int level = player.LevelIndex;
            // First throws when the next level unlocks no food; the food found must still be
            // locked before the level-up.
            FoodItem levelFood = Unlockables.GetUnlockablesForLevel(level + 1).OfType<FoodItem>().First();
            Assert.True(levelFood.IsLocked);

            // LevelIndex counts from zero: index n is shown as level n + 1, so after one level-up
            // the index is level + 1 and the display is level + 2. Adding exactly the XP required
            // for the current index only readies the level-up; LevelUp must still be called.
            player.AddXP(PlayerLevelSheet.GetXPRequired(level));
            Assert.True(player.IsReadyToLevel);

            player.LevelUp();
            Assert.Equal(level + 1, player.LevelIndex);
            Assert.Equal(level + 2, player.DisplayLevel);
            Assert.False(levelFood.IsLocked);
        }

        [Fact]
        public void CoinsAndDiamondsAreEarnedSpentAndKeptOverARestart()
        {
            // The balances are topped up so that both payments below are expected to succeed,
            // whatever the shared player already held; the expected results are computed before
            // paying.
            CurrencyID.Coins.Add(100);
            CurrencyID.Diamonds.Add(3);
            int coins = CurrencyID.Coins.PlayerAmount.Value - FoodItem.Apple.Price.Amount;
            int diamonds = CurrencyID.Diamonds.PlayerAmount.Value - 2;

            Assert.True(player.Currencies.Pay(FoodItem.Apple.Price));
            Assert.True(player.Currencies.Pay(Price.Currency(CurrencyID.Diamonds, 2)));
            Assert.Equal(coins, CurrencyID.Coins.PlayerAmount.Value);
            Assert.Equal(diamonds, CurrencyID.Diamonds.PlayerAmount.Value);

            // A new start reads the save file again.
            EngineLoop.Reset();
            // A new PlayerData filled from the save file's "PlayerData" entry must hold the
            // balances after paying, which shows that the payments were saved.
            PlayerData restarted = new PlayerData();
            SaveFile.GetObject("PlayerData", ref restarted);
            Assert.Equal(coins, restarted.Currencies[CurrencyID.Coins].Value);
            Assert.Equal(diamonds, restarted.Currencies[CurrencyID.Diamonds].Value);
        }

        [Fact]
        public void PayingMoreThanThePlayerHasTakesNothing()
        {
            int diamonds = CurrencyID.Diamonds.PlayerAmount.Value;
            // One more than the balance is asked for, so with no diamonds the price is 1; neither
            // CanBePaid nor Pay succeeds, and the balance stays unchanged.
            Price tooMuch = Price.Currency(CurrencyID.Diamonds, diamonds + 1);

            Assert.False(tooMuch.CanBePaid);
            Assert.False(player.Currencies.Pay(tooMuch));
            Assert.Equal(diamonds, CurrencyID.Diamonds.PlayerAmount.Value);
        }
    }
}
