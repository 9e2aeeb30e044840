using Pelsara.MTF.Items.Costumes;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    public static class TamagotchiWithCostumeExtensions
    {
        /// <summary>
        /// The prefab of the pet in its costume, or the bare species when the costume does not fit
        /// it.
        /// </summary>
        public static GameObject GetPrefab(this ITamagotchiWithCostume tamagotchiWithCostume)
        {
            GameObject prefab = null;
            if (tamagotchiWithCostume.CostumeItem != null)
            {
                prefab = tamagotchiWithCostume.CostumeItem.GetPrefab(tamagotchiWithCostume.TamagotchiID);
            }
            return prefab != null ? prefab : CostumeItem.None.GetPrefab(tamagotchiWithCostume.TamagotchiID);
        }
    }
}
