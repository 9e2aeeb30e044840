using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.FoodShop
{
    /// <summary>
    /// The grocery store: every food with its price, bought one at a time.
    /// </summary>
    public class FoodShopWindow : SingletonWindow<FoodShopWindow>
    {
        /// <summary>
        /// The foods on the shop's pages; they keep themselves up to date.
        /// </summary>
        [SerializeField]
        private FoodItemGUIs foodItemGUIs;

        /// <summary>
        /// Goes to the shop to buy food, e.g. from an empty plate.
        /// </summary>
        public void BuyFoodItem()
        {
            Window.Open();
        }
    }
}
