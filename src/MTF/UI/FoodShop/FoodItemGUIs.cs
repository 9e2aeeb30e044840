using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.UI.Generic.Pages;
using UnityEngine;

namespace Pelsara.MTF.UI.FoodShop
{
    /// <summary>
    /// The shop's foods, one GUI each over the pages; a restriction leaves only one food buyable.
    /// </summary>
    public class FoodItemGUIs : PagedItemDictionary<FoodItem, FoodItemGUI>
    {
        private FoodItem restrictedTo;

        /// <summary>
        /// Made once: the foods in the shop do not change.
        /// </summary>
        public override void OnWindowInitialized(Window window)
        {
            base.OnWindowInitialized(window);
            Populate(FoodItem.Values, true);
        }

        /// <summary>
        /// Only the given food can be bought from now on; null lifts the restriction.
        /// </summary>
        public void SetFoodRestriction(FoodItem foodItem)
        {
            restrictedTo = foodItem;
            foreach (var pair in items)
            {
                pair.Value.SetInteractable(restrictedTo == null || pair.Key == restrictedTo);
            }
        }

        public Transform GetFoodItemTransform(FoodItem foodItem)
        {
            return items[foodItem].transform;
        }
    }
}
