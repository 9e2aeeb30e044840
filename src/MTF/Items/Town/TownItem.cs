/*
 * Defines a shop item for a town location. Its price, starting count and unlock level come from
 * serialized fields, which the base Item reads through the explicitly implemented IItemRecord that
 * ItemRecord returns as this same object. Placement, lock state and the moment playing at the
 * location are not stored here: they are asked of the player's placement data, Unlockables and the
 * memorable moment service. The GUI texture and the static Values and FootballField lookups are
 * built on first read and then cached.
 */
using System;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Memories;
using Pelsara.MTF.Player;
using Pelsara.MTF.Snapshots;
using Pelsara.MTF.Snapshots.Camera;
using Pelsara.MTF.Unlocking;
using UnityEngine;

namespace Pelsara.MTF.Items.Town
{
    /// <summary>
    /// A building or decoration the player buys and places at its town location. It has no sheet:
    /// its price and unlock level are set on the asset.
    /// </summary>
    public class TownItem : Item, ILevelUnlockable, IItemRecord
    {
        /// <summary>
        /// TownItemVisual matches this ID against its own location to find which item is placed on
        /// its spot.
        /// </summary>
        [SerializeField] private TownItemLocationID townLocationID;
        [SerializeField] private GameObject prefab;
        [SerializeField] private bool excludeFromShop;
        [SerializeField] private CurrencyID currencyID;
        [SerializeField] private int cost;
        [SerializeField] private int initialOwnedCount;
        [SerializeField] private int unlocksAtLevel;
        [SerializeField] private int skipRequirementCost;

        /// <summary>
        /// NonSerialized keeps the snapshot out of the asset's saved data, so it is only ever built
        /// by GUITexture.
        /// </summary>
        [NonSerialized] private SnapshotTexture guiTexture;

        /// <summary>
        /// These static caches are shared by every TownItem and stay null until their getter first
        /// finds a value.
        /// </summary>
        private static TownItems values;
        private static TownItem footballField;

        public TownItemLocationID TownLocationID
        {
            get { return townLocationID; }
        }

        public bool ExcludeFromShop
        {
            get { return excludeFromShop; }
        }

        public bool IsPlaced
        {
            get { return PlayerData.TownItemPlacement.HasPlacedItem(this); }
        }

        /// <summary>
        /// The moment now playing at this item's location, if any.
        /// </summary>
        public TamaTownMemorableMoment CurrentMemorableMoment
        {
            get { return Services.TamatownMemorableMomentService.GetActiveMomentAtTownLocation(townLocationID); }
        }

        public override ILoadableTexture GUITexture
        {
            get
            {
                if (guiTexture == null)
                {
                    // The snapshot is made from the item's prefab at the default snapshot camera
                    // location in medium size.
                    guiTexture = new SnapshotTexture(prefab, SnapshotCameraLocationID.Default, SnapshotSize.Medium, true);
                }
                return guiTexture;
            }
        }

        public override bool IsLocked
        {
            get { return Unlockables.IsLocked(this); }
        }

        public int UnlocksAtLevel
        {
            get { return unlocksAtLevel; }
        }

        /// <summary>
        /// Skipping the level is paid in diamonds.
        /// </summary>
        public Price SkipRequirementCost
        {
            // The price uses Diamonds no matter which currencyID is set on the asset.
            get { return Price.Currency(CurrencyID.Diamonds, skipRequirementCost); }
        }

        protected override IItemRecord ItemRecord
        {
            get { return this; }
        }

        /// <summary>
        /// Because these members are explicit, they can only be reached through IItemRecord, which
        /// ItemRecord provides.
        /// </summary>
        CurrencyID IItemRecord.CurrencyID
        {
            get { return currencyID; }
        }

        int IItemRecord.Cost
        {
            get { return cost; }
        }

        int IItemRecord.InitialOwnedCount
        {
            get { return initialOwnedCount; }
        }

        public static TownItems Values
        {
            get
            {
                if (values == null)
                {
                    values = (TownItems)EnumRegistry.GetEnum("72b8bf8f011855c187b6b83f502b04bf");
                }
                return values;
            }
        }

        public static TownItem FootballField
        {
            get
            {
                // While the lookup finds nothing, footballField stays null, so the lookup runs
                // again on each read.
                if (footballField == null && Values != null)
                {
                    footballField = (TownItem)Values.GetEnumItem("c9c167d0ed3756e1bc978a7145a439a6");
                }
                return footballField;
            }
        }
    }
}
