/*
 * Defines the food item asset type and its named catalogue of foods. Gameplay numbers (hunger
 * fill, XP gain, category, unlock level, skip cost, ad requirement) are read from a food sheet
 * record looked up per item, while the prefab and its snapshot thumbnail come from the serialized
 * asset. Eating a food spends one from the player's inventory, raises the hunger stat, feeds the
 * measured hunger change into evolution points and player XP, and then raises the per-item event
 * followed by the global eaten event. Static accessors resolve each named food lazily from a
 * registry enum and cache it after the first successful lookup.
 */
using Pelsara.Framework.Enums;
using Pelsara.MTF.Activities.Eating;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Items;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Snapshots;
using Pelsara.MTF.Snapshots.Camera;
using Pelsara.MTF.Unlocking;

namespace Pelsara.MTF.Gameplay.Food
{
    /// <summary>
    /// Lock state is decided by the shared unlocking logic, while the unlock level and diamond skip
    /// cost come from the food sheet record.
    /// </summary>
    public class FoodItem : Item, ILevelUnlockable, ISkippableUnlockable
    {
        #region Serialized

        /// <summary>
        /// Source of both the in-game food behaviour and the thumbnail rendered for the UI, so it
        /// must be assigned for GUITexture to work.
        /// </summary>
        [UnityEngine.SerializeField]
        FoodBehaviour prefab;

        #endregion

        #region Cached

        /// <summary>
        /// Both cache fields are runtime-only, so they start empty each session and are filled on
        /// first use.
        /// </summary>
        [System.NonSerialized]
        SnapshotTexture guiTexture;

        [System.NonSerialized]
        FoodRecord foodRecord;

        #endregion

        #region Dependencies

        public FoodBehaviour Prefab => prefab;

        public override Pelsara.Framework.ResourceAssets.Loading.ILoadableTexture GUITexture
        {
            get
            {
                // The snapshot is built once per asset and reused, so later prefab changes in the
                // same session are not reflected.
                if (guiTexture == null)
                {
                    guiTexture = new SnapshotTexture(prefab.gameObject, SnapshotCameraLocationID.Default,
                        SnapshotSize.Medium, true);
                }

                return guiTexture;
            }
        }

        FoodRecord FoodRecord
        {
            get
            {
                // Once sheets have been downloaded, every access looks the record up again instead
                // of using the cache, so values refreshed by a download are picked up on the next
                // read.
                if (foodRecord == null || SheetDownloader.HasDownloadedSheets)
                    foodRecord = FoodSheet.Instance[this];

                return foodRecord;
            }
        }

        public bool WatchAdToBuy => FoodRecord.WatchAdToBuy;

        #endregion

        #region Properties

        protected override IItemRecord ItemRecord => FoodRecord;

        public override bool IsLocked => Unlockables.IsLocked(this);
        int ILevelUnlockable.UnlocksAtLevel => FoodRecord.UnlocksAtLevel;
        /// <summary>
        /// Builds a new diamond Price on each read from the record's skip cost, so the value
        /// follows the current sheet data.
        /// </summary>
        public Price SkipRequirementCost
        {
            get
            {
                return Price.Currency(CurrencyID.Diamonds, FoodRecord.SkipRequirementCost);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Per-item listeners, as opposed to the global eating event that Eat also raises, which
        /// fires for every food.
        /// </summary>
        Events.Event<FoodItem> onEatenEvent = new Events.Event<FoodItem>(null);

        public event System.Action<FoodItem> OnEatenEvent
        {
            add => onEatenEvent += value;
            remove => onEatenEvent -= value;
        }

        #endregion

        #region Functions

        public FoodCategory FoodCategory => FoodRecord.FoodCategory;
        public float XPGain => FoodRecord.XPGain;
        public float FillHunger => FoodRecord.FillHunger;

        /// <summary>
        /// Removes one unit first, then applies the hunger effect, and dispatches the events last
        /// so listeners see the updated inventory, hunger, evolution and XP.
        /// </summary>
        public void Eat()
        {
            ItemInInventory.Remove(1);
            float oldHungerValue = StatType.Hunger.Value;
            StatType.Hunger.SetValue(StatType.Hunger.Value + FillHunger);
            // Uses the actual change after SetValue instead of FillHunger, so rewards match what
            // was really applied; e.g. hunger 80 and FillHunger 30 with the stat ending at 100
            // gives a change of 20 and XP of 20 * XPGain.
            float changeInHunger = StatType.Hunger.Value - oldHungerValue;
            
            Singleton<ActiveTamagotchi>.Instance.Evolution.AddPointsOnFoodGiven(this, changeInHunger);
            Singleton<PlayerData>.Instance.AddXP(changeInHunger * XPGain);

            // The per-item event is dispatched before the global one, so item-specific listeners
            // run first.
            onEatenEvent.Dispatch(this);
            Events.Game.Activities.Eating.OnEaten.Dispatch(this);
        }

        #endregion

        #region Values

        /// <summary>
        /// Cached registry enum holding every food asset; the static food accessors below all go
        /// through it.
        /// </summary>
        static FoodItems values;

        static FoodItem carrot;
        static FoodItem chicken;
        static FoodItem meatball;
        static FoodItem meatSkewer;
        static FoodItem sausage;
        static FoodItem steak;
        static FoodItem apple;
        static FoodItem banana;
        static FoodItem cherries;
        static FoodItem orange;
        static FoodItem strawberry;
        static FoodItem watermelon;
        static FoodItem crab;
        static FoodItem fish;
        static FoodItem lobster;
        static FoodItem shrimp;
        static FoodItem sushi;
        static FoodItem fries;
        static FoodItem hamburger;
        static FoodItem hotdog;
        static FoodItem pizza;
        static FoodItem tortilla;
        static FoodItem cake;
        static FoodItem chocolate;
        static FoodItem cookie;
        static FoodItem icecream;
        static FoodItem lollipop;
        static FoodItem bellPepper;
        static FoodItem broccoli;
        static FoodItem cucumber;
        static FoodItem mais;
        
        /// <summary>
        /// Keeps asking the registry while the result is null and caches it once it resolves.
        /// </summary>
        public static FoodItems Values => values == null
            ? values = (FoodItems)EnumRegistry.GetEnum(
                "8d92526d9d3fa7b4480b101953553372")
            : values;

        /// <summary>
        /// Each named accessor follows the same pattern: while its field is null and the registry
        /// enum exists, it fetches the item by its fixed id and caches it; if the enum is missing
        /// it returns the still-null field, so callers can get null early in startup.
        /// </summary>
        public static FoodItem Carrot => carrot == null && Values != null
            ? carrot = (FoodItem)Values.GetEnumItem("6cf39e2280de4fa409ab4bed8441fbfe")
            : carrot;
        
        public static FoodItem Chicken => chicken == null && Values != null
            ? chicken = (FoodItem)Values.GetEnumItem("99970d3ff529a0c41937c97f1632e8a2")
            : chicken;

        public static FoodItem Meatball => meatball == null && Values != null
            ? meatball = (FoodItem)Values.GetEnumItem("4c927aa093d19a847abd590c81eb37ea")
            : meatball;

        public static FoodItem MeatSkewer => meatSkewer == null && Values != null
            ? meatSkewer = (FoodItem)Values.GetEnumItem("29049c9510fb43845b4f891a067174ad")
            : meatSkewer;

        public static FoodItem Sausage => sausage == null && Values != null
            ? sausage = (FoodItem)Values.GetEnumItem("1c8cac64f7234a7438ed50fd9a166b5c")
            : sausage;

        public static FoodItem Steak => steak == null && Values != null
            ? steak = (FoodItem)Values.GetEnumItem("b1ce2d140a8c53b408d488747c40b35e")
            : steak;

        public static FoodItem Apple => apple == null && Values != null
            ? apple = (FoodItem)Values.GetEnumItem("3a367445475fa0a41b4f88014b520d1d")
            : apple;

        public static FoodItem Banana => banana == null && Values != null
            ? banana = (FoodItem)Values.GetEnumItem("cd65289c4ace2e041ad2d3e1ca89e78d")
            : banana;
        
        public static FoodItem Cherries => cherries == null && Values != null
            ? cherries = (FoodItem)Values.GetEnumItem("72393874229f6e94c896a1585ed7c136")
            : cherries;

        public static FoodItem Orange => orange == null && Values != null
            ? orange = (FoodItem)Values.GetEnumItem("7b410ca42ebceb749a03732db352a5ee")
            : orange;

        public static FoodItem Strawberry => strawberry == null && Values != null
            ? strawberry = (FoodItem)Values.GetEnumItem("3b4f9281bad3d9c47bb41af9954b77d8")
            : strawberry;

        public static FoodItem Watermelon => watermelon == null && Values != null
            ? watermelon = (FoodItem)Values.GetEnumItem("e178f5e449f76b44d9428aa4e3c2f35c")
            : watermelon;

        public static FoodItem Crab => crab == null && Values != null
            ? crab = (FoodItem)Values.GetEnumItem("495a4ab34e144d349b71b109c885b950")
            : crab;

        public static FoodItem Fish => fish == null && Values != null
            ? fish = (FoodItem)Values.GetEnumItem("5b0aed76f5888954a9c1c2cdeb06161b")
            : fish;

        public static FoodItem Lobster => lobster == null && Values != null
            ? lobster = (FoodItem)Values.GetEnumItem("7e062f97b682ef64186f2f98027d3492")
            : lobster;

        public static FoodItem Shrimp => shrimp == null && Values != null
            ? shrimp = (FoodItem)Values.GetEnumItem("0d022223f115b1243b0bffbb475d5984")
            : shrimp;

        public static FoodItem Sushi => sushi == null && Values != null
            ? sushi = (FoodItem)Values.GetEnumItem("3590a3b4ced09404bb443ce5880b2d67")
            : sushi;

        public static FoodItem Fries => fries == null && Values != null
            ? fries = (FoodItem)Values.GetEnumItem("7d5c4deb2117b534ba5471729614a105")
            : fries;

        public static FoodItem Hamburger => hamburger == null && Values != null
            ? hamburger = (FoodItem)Values.GetEnumItem("6f9dc071447473942bd221560b6ef78d")
            : hamburger;

        public static FoodItem Hotdog => hotdog == null && Values != null
            ? hotdog = (FoodItem)Values.GetEnumItem("03f49ce3b8d116e468d47ac90b563372")
            : hotdog;

        public static FoodItem Pizza => pizza == null && Values != null
            ? pizza = (FoodItem)Values.GetEnumItem("0a3922e98c35d5c478bf5bbf60e32de0")
            : pizza;

        public static FoodItem Tortilla => tortilla == null && Values != null
            ? tortilla = (FoodItem)Values.GetEnumItem("4d3026e8d92f9ae4dba2b6ec506119c8")
            : tortilla;
        
        public static FoodItem Cake => cake == null && Values != null
            ? cake = (FoodItem)Values.GetEnumItem("a62ab724e754dd3419f106c18740f63c")
            : cake;

        public static FoodItem Chocolate => chocolate == null && Values != null
            ? chocolate = (FoodItem)Values.GetEnumItem("f0d3b9732c2a8ea4ab2786e4d30ebaf9")
            : chocolate;

        public static FoodItem Cookie => cookie == null && Values != null
            ? cookie = (FoodItem)Values.GetEnumItem("14d84e88616643349a592d33bd2819e3")
            : cookie;

        public static FoodItem Icecream => icecream == null && Values != null
            ? icecream = (FoodItem)Values.GetEnumItem("21a1fc0148a78eb4d8949aa1d520e853")
            : icecream;

        public static FoodItem Lollipop => lollipop == null && Values != null
            ? lollipop = (FoodItem)Values.GetEnumItem("a4e80b937aa35364cb4ed8542f684b80")
            : lollipop;

        public static FoodItem BellPepper => bellPepper == null && Values != null
            ? bellPepper = (FoodItem)Values.GetEnumItem("e14022e1ea08a1046a750d8931825e23")
            : bellPepper;

        public static FoodItem Broccoli => broccoli == null && Values != null
            ? broccoli = (FoodItem)Values.GetEnumItem("643a833fabc4c4c4caf2e71c956b67f7")
            : broccoli;

        public static FoodItem Cucumber => cucumber == null && Values != null
            ? cucumber = (FoodItem)Values.GetEnumItem("9a4efd4976ecf7c4da31b2fa93ee0b71")
            : cucumber;

        /// <summary>
        /// Last of the named foods; adding a new one needs a static field plus an accessor with
        /// that asset's id in the same form.
        /// </summary>
        public static FoodItem Mais => mais == null && Values != null
            ? mais = (FoodItem)Values.GetEnumItem("9bd0ace8eff771d4abf03ad1b904ebfd")
            : mais;

        #endregion
    }

    /// <summary>
    /// Asset container listing the food items; the registry id in Values must match this asset for
    /// the static accessors to resolve.
    /// </summary>
    [UnityEngine.CreateAssetMenu(menuName = "Database/FoodItems", fileName = nameof(FoodItems))]
    public class FoodItems : Enum<FoodItem>
    {
    }
}
