/*
 * A serializable pairing of a species ID and a costume that implements ITamagotchiWithCostume, so
 * the costume prefab lookup can read both through the interface.
 */
using System;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Items.Costumes;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// A species the player has raised, with the costume it wears in town.
    /// </summary>
    [Serializable]
    public class UnlockedTamagotchi : ITamagotchiWithCostume
    {
        [SerializeField] private TamagotchiID tamagotchiID;
        [SerializeField] private CostumeItem costumeItem;

        /// <summary>
        /// Leaves both fields to their type defaults or to deserialization, so the costume is not
        /// set to CostumeItem.None here.
        /// </summary>
        public UnlockedTamagotchi()
        {
        }

        public UnlockedTamagotchi(TamagotchiID tamagotchiID)
        {
            this.tamagotchiID = tamagotchiID;
            this.costumeItem = CostumeItem.None;
        }

        public TamagotchiID TamagotchiID
        {
            get { return tamagotchiID; }
        }

        public CostumeItem CostumeItem
        {
            get { return costumeItem; }
        }

        /// <summary>
        /// There is no check that the costume fits the species; GetPrefab falls back to the bare
        /// species when it does not.
        /// </summary>
        public void SetCostume(CostumeItem costumeItem)
        {
            this.costumeItem = costumeItem;
        }
    }
}
