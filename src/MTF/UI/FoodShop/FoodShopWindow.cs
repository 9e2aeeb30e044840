using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.FoodShop
{
    /// <summary>
    /// The grocery store: every food with its price, bought one at a time.
    /// </summary>
    public class FoodShopWindow : SingletonWindow<FoodShopWindow>
    {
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
