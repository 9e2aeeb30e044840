/*
 * Holds the player's progress as one object. It is loaded into itself from the save file under one
 * key when the singleton is created and written back whole by Save. Save runs on pause, on quit,
 * on each currency change and after most changes made here. Item counts save through their own
 * inventory entries, while AddXP, SetIsDay and SetMinLevelXPProgress only change memory and wait
 * for the next save. The evolution and sent-to-town events unlock species and then save. Static
 * accessors reach the instance's sub-objects, while settings and stats are shared statics.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core;
using Pelsara.Framework.Services;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.CareerPaths;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.General;
using Pelsara.MTF.Raygun;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Timers;
using Pelsara.MTF.Unlocking;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// Everything the player has earned: level and XP, currencies, owned items, raised species,
    /// day or night, and the town's state. Loaded from the save file when created and saved on
    /// pause, on quit, and whenever currencies or items change.
    /// </summary>
    [ServiceInterface]
    public class PlayerData : Singleton<PlayerData>, IRaygunAddCustomData
    {
        /// <summary>
        /// Every serialized field below is stored together under this one key.
        /// </summary>
        private const string SAVE_KEY = "PlayerData";

        /// <summary>
        /// Static fields, so they are not part of the instance that is loaded and saved.
        /// </summary>
        private static readonly PlayerSettings settings = new PlayerSettings();
        private static readonly GameStats gameStats = new GameStats();

        [SerializeField] private int levelIndex;
        [SerializeField] private float levelXP;
        [SerializeField] private bool isDay = true;
        [SerializeField] private CurrencyAmounts currencies = new CurrencyAmounts();
        [SerializeField] private Inventory inventory = new Inventory();
        [SerializeField] private TownItemPlacement townItemPlacement = new TownItemPlacement();
        [SerializeField] private HighScores highScores = new HighScores();
        [SerializeField] private MemorableMomentsCollectionData memorableMomentsCollectionData = new MemorableMomentsCollectionData();
        /// <summary>
        /// A new player gets the initial species here in OnCreated; a loaded player gets the list
        /// from the save.
        /// </summary>
        [SerializeField] private List<UnlockedTamagotchi> unlockedTamagotchis = new List<UnlockedTamagotchi>();
        /// <summary>
        /// Raised only in OnSentToTown, even when the species was unlocked already.
        /// </summary>
        [SerializeField] private int tamagotchiRaisedCount;
        [SerializeField] private List<CareerPath> completedCareers = new List<CareerPath>();
        [SerializeField] private List<string> purchaseUnlocked = new List<string>();
        [SerializeField] private List<string> purchasedProducts = new List<string>();
        [SerializeField] private bool hasPaidOffAds;
        [SerializeField] private UnityEngine.Analytics.Gender gender;
        /// <summary>
        /// Null until ResetGiftTimer first creates it.
        /// </summary>
        [SerializeField] private PersistentTimer giftTimer;

        public static PlayerSettings Settings
        {
            get { return settings; }
        }

        public static GameStats GameStats
        {
            get { return gameStats; }
        }

        public static Inventory Inventory
        {
            get { return Instance.inventory; }
        }

        public static TownItemPlacement TownItemPlacement
        {
            get { return Instance.townItemPlacement; }
        }

        public static HighScores HighScores
        {
            get { return Instance.highScores; }
        }

        public static MemorableMomentsCollectionData MemorableMomentsCollectionData
        {
            get { return Instance.memorableMomentsCollectionData; }
        }

        protected override void OnCreated()
        {
            // `this` cannot be passed by ref, so a local is passed to the loader, which fills this
            // instance from the save.
            PlayerData player = this;
            if (SaveFile.HasKey(SAVE_KEY))
            {
                SaveFile.GetObject(SAVE_KEY, ref player);
            }
            else
            {
                // The species a new player starts with is raised already.
                unlockedTamagotchis.Add(new UnlockedTamagotchi(TamagotchiID.InitialTamagotchi));
            }

            // Subscribes after loading, so the handlers attach to the currency amounts the player
            // actually has. Each change of any currency saves the whole object.
            for (int i = 0; i < CurrencyID.Values.Count; i++)
            {
                currencies[CurrencyID.Values[i]].OnValueChangeEvent += OnCurrencyChanged;
            }

            Events.Game.Evolution.OnEvolved += OnEvolved;
            Events.Game.Tamagotchi.OnSentToTown += OnSentToTown;

            ApplicationServices.OnApplicationPauseEvent += OnApplicationPause;
            ApplicationServices.OnApplicationQuitEvent += Save;
        }

        public void Save()
        {
            SaveFile.SetObject(SAVE_KEY, this);
        }

        private void OnApplicationPause(bool paused)
        {
            if (paused)
            {
                Save();
            }
        }

        private void OnCurrencyChanged(int previousValue, int newValue, int change)
        {
            Save();
        }

        #region Day and night

        public bool IsDay
        {
            get { return isDay; }
        }

        public void SetIsDay(bool isDay)
        {
            // Not saved here; the value lasts until the next Save, for example on pause.
            this.isDay = isDay;
        }

        #endregion

        #region Levels

        /// <summary>
        /// Counted from 0; the player sees DisplayLevel.
        /// </summary>
        public int LevelIndex
        {
            get { return levelIndex; }
        }

        public int DisplayLevel
        {
            get { return levelIndex + 1; }
        }

        private float XPRequired
        {
            // The XP the sheet gives for the current level index.
            get { return PlayerLevelSheet.GetXPRequired(levelIndex); }
        }

        private bool IsAtMaxLevel
        {
            // The last sheet row is the top level. Example: with 10 rows, index 9 is the maximum.
            get { return levelIndex >= PlayerLevelSheet.Instance.Count - 1; }
        }

        /// <summary>
        /// The XP gathered towards the next level, 0 to 1.
        /// </summary>
        public float LevelXPProgress
        {
            // Example: 50 XP toward a level that needs 200 gives 0.25. Surplus XP still shows as
            // 1.
            get { return Mathf.Clamp01(levelXP / XPRequired); }
        }

        /// <summary>
        /// Enough XP for the next level; the level-up itself waits for the level-up window.
        /// </summary>
        public bool IsReadyToLevel
        {
            get { return !IsAtMaxLevel && levelXP >= XPRequired; }
        }

        public void AddXP(float xp)
        {
            // Zero or negative amounts are ignored and send no event. Accepted XP is not saved
            // until the next Save.
            if (xp <= 0)
            {
                return;
            }

            levelXP += xp;
            Events.Game.Player.OnXPAdded.Dispatch(xp);
        }

        /// <summary>
        /// XP beyond what the level took is kept for the next one.
        /// </summary>
        public void LevelUp()
        {
            // Example: 250 XP with 200 required leaves 50 and moves up one level. The Max keeps XP
            // at 0 if the level-up happens with less than required.
            levelXP = Mathf.Max(0, levelXP - XPRequired);
            levelIndex++;
            Save();
            AchievementEvent.Send(AchievementEvent.AchievmentType.level_up, DisplayLevel.ToString());
            Events.Game.Player.OnLevelUp.Dispatch(levelIndex);
        }

        /// <summary>
        /// Raises the XP to at least this share of the current level (tutorials use it to show
        /// progress).
        /// </summary>
        public void SetMinLevelXPProgress(float progress)
        {
            // Example: 0.5 with 200 required lifts XP to at least 100; XP above that stays.
            // Neither an event nor a save follows.
            levelXP = Mathf.Max(levelXP, progress * XPRequired);
        }

        #endregion

        #region Currencies and items

        public CurrencyAmounts Currencies
        {
            get { return currencies; }
        }

        public void PurchaseUnlock(IUnlockable unlockable)
        {
            // The unlockable must be an EnumItem, or the cast throws InvalidCastException. Its
            // guid is the stored key.
            string key = ((Framework.Enums.EnumItem)unlockable).EnumItemGuid;
            // A repeat is ignored and causes no save.
            if (!purchaseUnlocked.Contains(key))
            {
                purchaseUnlocked.Add(key);
                Save();
            }
        }

        public bool IsPurchaseUnlocked(IUnlockable unlockable)
        {
            return purchaseUnlocked.Contains(((Framework.Enums.EnumItem)unlockable).EnumItemGuid);
        }

        public bool IsProductPurchased(string productId)
        {
            return purchasedProducts.Contains(productId);
        }

        /// <summary>
        /// Each product id is kept once, and the save runs only when it is new.
        /// </summary>
        public void SetProductPurchased(string productId)
        {
            if (!purchasedProducts.Contains(productId))
            {
                purchasedProducts.Add(productId);
                Save();
            }
        }

        public bool HasPaidOffAds
        {
            get { return hasPaidOffAds; }
        }

        public void SetPaidOffAds()
        {
            hasPaidOffAds = true;
            Save();
        }

        #endregion

        #region Species

        public bool IsLocked(TamagotchiID tamagotchiID)
        {
            return GetUnlockedTamagotchi(tamagotchiID) == null;
        }

        /// <summary>
        /// A new list each time, which the caller may change.
        /// </summary>
        public List<TamagotchiID> UnlockedTamagotchiIDs
        {
            // The order follows the order of unlocking.
            get { return unlockedTamagotchis.ConvertAll(unlocked => unlocked.TamagotchiID); }
        }

        public IEnumerable<UnlockedTamagotchi> UnlockedTamagotchis
        {
            get { return unlockedTamagotchis; }
        }

        public UnlockedTamagotchi GetUnlockedTamagotchi(TamagotchiID tamagotchiID)
        {
            return unlockedTamagotchis.Find(unlocked => unlocked.TamagotchiID == tamagotchiID);
        }

        public IList<TamagotchiID> GetUnlockedTamagotchiIDs(EvolutionPhaseID evolutionPhaseID)
        {
            // Filters the copied list, so the result is another new list.
            return UnlockedTamagotchiIDs.FindAll(id => id.EvolutionPhaseID == evolutionPhaseID);
        }

        public int GetAdultTamagotchiUnlockedCount()
        {
            return GetUnlockedTamagotchiIDs(EvolutionPhaseID.Adult).Count;
        }

        /// <summary>
        /// How many pets the player has sent to town.
        /// </summary>
        public int GetTamagotchiRaisedCount()
        {
            return tamagotchiRaisedCount;
        }

        private void UnlockTamagotchi(TamagotchiID tamagotchiID)
        {
            // A species that is already unlocked is skipped, so it never appears twice and no
            // event fires for it.
            if (!IsLocked(tamagotchiID))
            {
                return;
            }

            // Does not save; both callers save after it.
            unlockedTamagotchis.Add(new UnlockedTamagotchi(tamagotchiID));
            Events.Game.Tamagotchi.OnNewUnlocked.Dispatch(tamagotchiID);
        }

        private void OnEvolved(TamagotchiID from, TamagotchiID to)
        {
            // Only the species evolved into is unlocked; the one it came from is untouched.
            UnlockTamagotchi(to);
            Save();
        }

        /// <summary>
        /// The pet keeps its costume in town.
        /// </summary>
        private void OnSentToTown(TamagotchiID tamagotchiID)
        {
            UnlockTamagotchi(tamagotchiID);
            // UnlockTamagotchi ran just before, so the lookup finds an entry. The costume is read
            // from the active pet at the moment it is sent.
            GetUnlockedTamagotchi(tamagotchiID).SetCostume(Singleton<ActiveTamagotchi>.Instance.CostumeItem);
            tamagotchiRaisedCount++;
            Save();
        }

        #endregion

        #region Careers

        public void SetHasCareerCompleted(CareerPath careerPath)
        {
            if (!completedCareers.Contains(careerPath))
            {
                completedCareers.Add(careerPath);
                Save();
            }
        }

        public bool HasCompletedCareer(CareerPath careerPath)
        {
            return completedCareers.Contains(careerPath);
        }

        public int CareersCompletedCount
        {
            get { return completedCareers.Count; }
        }

        #endregion

        #region Other

        /// <summary>
        /// Null until the gift service first starts it.
        /// </summary>
        public PersistentTimer GiftTimer
        {
            get { return giftTimer; }
        }

        public void ResetGiftTimer()
        {
            // Replaces any running timer with a new, running one, its length in hours taken from
            // the gift sheet.
            giftTimer = new PersistentTimer(TimeSpan.FromHours(GeneralSheet.Gift.TimeBetweenGiftsInHours), InitialTimerState.Running);
            Save();
        }

        public bool IsOnboarding
        {
            // Reads the onboarding service directly, so it depends on that service existing.
            get { return Services.OnboardingService.IsOnboarding; }
        }

        public void SetGender(UnityEngine.Analytics.Gender gender)
        {
            this.gender = gender;
            Save();
        }

        void IRaygunAddCustomData.AddCustomData(Dictionary<string, string> customData)
        {
            // Attaches the whole serialized save to the crash report under the save key.
            customData.Add(SAVE_KEY, SaveFile.GetSerializedObject(this));
        }

        #endregion
    }
}
