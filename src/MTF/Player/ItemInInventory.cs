using System;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// How many of one item the player owns. Every change is saved at once.
    /// </summary>
    [Serializable]
    public class ItemInInventory
    {
        [SerializeField] private int ownedCount;

        public event Action<ItemInInventory> OnOwnedCountChangeEvent;

        public ItemInInventory()
        {
        }

        public ItemInInventory(int ownedCount)
        {
            this.ownedCount = ownedCount;
        }

        public int OwnedCount
        {
            get { return ownedCount; }
        }

        public void Add(int amount)
        {
            SetOwnedCount(ownedCount + amount);
        }

        /// <summary>
        /// Never goes below 0.
        /// </summary>
        public void Remove(int amount)
        {
            SetOwnedCount(Mathf.Max(0, ownedCount - amount));
        }

        private void SetOwnedCount(int count)
        {
            ownedCount = count;
            OnOwnedCountChangeEvent?.Invoke(this);
            Singleton<PlayerData>.Instance.Save();
        }
    }
}
