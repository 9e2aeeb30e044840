/*
 * Base type for purchasable inventory items that links an enum asset to its localized name,
 * sheet-driven price and the player's inventory entry. Subclasses supply the record, thumbnail and
 * lock state; buying either charges the price, logs the transaction and adds one unit, or sends
 * the player to a coin conversion window or the store.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Activities;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.Unlocking;

namespace Pelsara.MTF.Items
{
    public abstract class Item : EnumItem, IUnlockable, IStateful<LockedState>
    {
        #region Serialized

        [UnityEngine.SerializeField, LocalizationKey]
        string displayNameKey;

        #endregion

        #region Dependencies

        public abstract ILoadableTexture GUITexture { get; }
        public abstract bool IsLocked { get; }

        /// <summary>
        /// Supplies currency, cost and starting count; subclasses decide which sheet it comes from.
        /// </summary>
        protected abstract IItemRecord ItemRecord { get; }

        #endregion

        #region Properties

        public string DisplayName => displayNameKey.Localize();
        /// <summary>
        /// Looked up from the player inventory on every access rather than cached.
        /// </summary>
        public ItemInInventory ItemInInventory => PlayerData.Inventory.GetItem(this);
        [System.NonSerialized]
        Price price;
        /// <summary>
        /// Cached on first read, so later changes to the record's cost or currency are not
        /// reflected until the asset is reloaded.
        /// </summary>
        public Price Price
        {
            get
            {
                if (price == null)
                {
                    price = Price.Currency(ItemRecord.CurrencyID, ItemRecord.Cost);
                }
                return price;
            }
        }
        public int OwnedCount => ItemInInventory.OwnedCount;
        public bool IsOwned => OwnedCount > 0;
        public int InitialOwnedCount => ItemRecord.InitialOwnedCount;

        #endregion

        #region Events

        /// <summary>
        /// Forwards subscriptions to this item's inventory entry, looking it up again on each add
        /// and remove.
        /// </summary>
        public event System.Action<ItemInInventory> OnOwnedCountChangeEvent
        {
            add => ItemInInventory.OnOwnedCountChangeEvent += value;
            remove => ItemInInventory.OnOwnedCountChangeEvent -= value;
        }

        #endregion

        #region Functions

        public bool Buy()
        {
            // Pay is reached only when CanBePaid is true, and the unit is added only after payment
            // succeeds.
            if (Price.CanBePaid && Singleton<PlayerData>.Instance.Currencies.Pay(Price))
            {
                SendVirtualTransactionEvent();

                ItemInInventory.Add(1);
                return true;
            }
            else
            {
                if (Price.CurrencyID == CurrencyID.Coins)
                    ConvertCoinsWindow.Instance.Show(this, null);
                else WindowID.NavigationWindowIDs.Store.Window.Open();
            }

            return false;
        }

        void SendVirtualTransactionEvent()
        {
            // Reads the cached field, which Buy has already filled through its Price check.
            VirtualTransactionEvents.SendBuyItem(this, price,1);
        }

        #endregion

        #region Validation

        protected override void OnValidate()
        {
            base.OnValidate();

            // Default key combines type and item name, e.g. a FoodItem named Carrot gets
            // "FoodItem.Carrot".
            if (string.IsNullOrEmpty(displayNameKey))
                displayNameKey = GetType().Name + '.' + Name;
        }

        #endregion

        public LockedState State => IsLocked ? LockedState.Locked : LockedState.Unlocked;
    }
}
