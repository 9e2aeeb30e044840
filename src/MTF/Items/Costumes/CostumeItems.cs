/*
 * Holds the costume collection and answers which shop costumes fit a given Tamagotchi. Initialize
 * groups every costume not excluded from the shop under each Tamagotchi it targets, and
 * FindElligibleCostumes runs Initialize before each lookup. During play the map is built once; in
 * the editor it is rebuilt on every call.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.MTF.Gameplay;
using Pelsara.Framework.Enums;

using UnityEngine;

namespace Pelsara.MTF.Items.Costumes
{
	[CreateAssetMenu(menuName = "Database/CostumeItems", fileName = "CostumeItems")]
	public class CostumeItems : Enum<CostumeItem>
	{
        /// <summary>
        /// Static map shared by all lookups; each value list is read-only once Initialize finishes.
        /// </summary>
        [System.NonSerialized]
        private static Dictionary<TamagotchiID, IList<CostumeItem>> tamagotchiIdToCostumes;

	    private static void Initialize()
        {
            if (tamagotchiIdToCostumes != null && Application.isPlaying)
            {
                return;
            }

            tamagotchiIdToCostumes = new Dictionary<TamagotchiID, IList<CostumeItem>>();
            for (var i = 0; i < Values.Count; i++)
            {
                var costumeItem = Values[i];
                // Costumes hidden from the shop never appear in any list.
                if (costumeItem.ExcludeFromShop)
                {
                    continue;
                }

                for (var j = 0; j < costumeItem.TargetTamagotchis.Count; j++)
                {
                    var tamagotchiID = costumeItem.TargetTamagotchis[j];
                    IList<CostumeItem> costumeItems;
                    if (!tamagotchiIdToCostumes.TryGetValue(tamagotchiID, out costumeItems))
                    {
                        costumeItems = new List<CostumeItem>();
                        tamagotchiIdToCostumes[tamagotchiID] = costumeItems;
                    }
                    // A costume that lists the same Tamagotchi twice is added twice to that
                    // Tamagotchi's list.
                    costumeItems.Add(costumeItem);
                }
            }

            // Make items readonly
            foreach (var key in tamagotchiIdToCostumes.Keys.ToArray())
            {
                // The lists were created as List<CostumeItem> above, so this cast holds for every
                // key.
                tamagotchiIdToCostumes[key] = (tamagotchiIdToCostumes[key] as List<CostumeItem>).AsReadOnly();
            }
        }

        public static IList<CostumeItem> FindElligibleCostumes(TamagotchiID tamagotchiID)
        {
            Initialize();
            IList<CostumeItem> elligibleCostumes;
            if (tamagotchiIdToCostumes.TryGetValue(tamagotchiID, out elligibleCostumes))
            {
                return elligibleCostumes;
            }
            // Returns null, not an empty list, when no shop costume fits the Tamagotchi.
            return null;
        }
	}
}
