/*
 * Defines a food category as an enumeration item with a localized display name and a read-only
 * list of the food items that point back to it. When the asset is enabled it scans FoodItem.Values
 * and keeps only the items whose FoodCategory is this instance, so the list depends on
 * FoodItem.Values being loaded first. Static properties find the category collection and each
 * named category through EnumRegistry by a fixed identifier, and cache the results in static
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Enums;
using Pelsara.Localizations;

using UnityEngine;

namespace Pelsara.MTF.Gameplay.Food
{
	public class FoodCategory : EnumItem
	{
		#region Fields

		/// <summary>
		/// Localization key for DisplayName; OnValidate fills it with a default when it is left
		/// empty.
		/// </summary>
		[SerializeField]
		[LocalizationKey]
		private string displayNameKey;

        /// <summary>
        /// Filled by OnEnable and not saved with the asset; it stays null if FoodItem.Values was
        /// unavailable at that time.
        /// </summary>
        [System.NonSerialized]
        private IList<FoodItem> foodItems;

		private static FoodCategories values;

    	private static FoodCategory fruit;
    	private static FoodCategory vegetables;
    	private static FoodCategory meat;
    	private static FoodCategory sweets;
    	private static FoodCategory seafood;
    	private static FoodCategory snacks;

	    #endregion // Fields

        #region Properties

        public string DisplayName { get { return Localization.Localize(this.displayNameKey); } }

        public IList<FoodItem> FoodItems { get { return this.foodItems; } }
        /// <summary>
        /// Uses the texture of the first food item in this category, so it throws if the list is
        /// empty or was never built.
        /// </summary>
        public ILoadableTexture GUITexture { get { return this.foodItems.First().GUITexture; } }

        #endregion // Properties

        #region Methods

        private void OnEnable()
        {
            var foodItems = new List<FoodItem>();
            // When the food items are not loaded yet, the scan is skipped and any earlier list is
            // kept.
            if (FoodItem.Values == null)
            {
                return;
            }

            for (var i = 0; i < FoodItem.Values.Count; i++)
            {
                var foodItem = FoodItem.Values[i];
                if (foodItem.FoodCategory == this)
                {
                    foodItems.Add(foodItem);
                }
            }
            // Callers get a read-only wrapper, so they cannot change which items belong to the
            // category.
            this.foodItems = foodItems.AsReadOnly();
        }

		protected override void OnValidate()
		{
			base.OnValidate();
			
			// For example, a category named Fruit with no key gets "FoodCategory.Fruit"; a key set
			// by hand is never overwritten.
			if (string.IsNullOrEmpty(this.displayNameKey))
			{
				this.displayNameKey = string.Format("FoodCategory.{0}", this.Name);
			}
		}

    	public static FoodCategories Values
    	{
    		get
    		{
    			// Looked up once and cached; a null result is not cached, so the lookup repeats on
    			// the next call.
    			if (values == null)
    			{
    				values = (FoodCategories)EnumRegistry.GetEnum("008eb302b50689a499040c0c7305594f");
    			}
    			return values;
    		}
    	}

    	public static FoodCategory Fruit
    	{
    		get
    		{
    			// Each category is fetched from Values by its identifier on first use and then
    			// cached; while Values is null this returns null and tries again on the next call.
    			if (fruit == null && Values != null)
    			{
    				fruit = (FoodCategory)Values.GetEnumItem("25e0486eb8faca4429810c4faf4237ff");
    			}
    			return fruit;
    		}
    	}

    	public static FoodCategory Vegetables
    	{
    		get
    		{
    			if (vegetables == null && Values != null)
    			{
    				vegetables = (FoodCategory)Values.GetEnumItem("3e9de327b8998ab42b50452c2a8a77f5");
    			}
    			return vegetables;
    		}
    	}

    	public static FoodCategory Meat
    	{
    		get
    		{
    			if (meat == null && Values != null)
    			{
    				meat = (FoodCategory)Values.GetEnumItem("64f5a3ab38b0f9241af9332725873195");
    			}
    			return meat;
    		}
    	}

    	public static FoodCategory Sweets
    	{
    		get
    		{
    			if (sweets == null && Values != null)
    			{
    				sweets = (FoodCategory)Values.GetEnumItem("a88519cfcfac4c840ab284442e601496");
    			}
    			return sweets;
    		}
    	}

    	public static FoodCategory Seafood
    	{
    		get
    		{
    			if (seafood == null && Values != null)
    			{
    				seafood = (FoodCategory)Values.GetEnumItem("2f4b65fd5a73efc4cbde3616648dc4c6");
    			}
    			return seafood;
    		}
    	}

    	public static FoodCategory Snacks
    	{
    		get
    		{
    			if (snacks == null && Values != null)
    			{
    				snacks = (FoodCategory)Values.GetEnumItem("366f7e59324bcca45952b466ff3410fc");
    			}
    			return snacks;
    		}
    	}

        #endregion // Methods
    }
}
