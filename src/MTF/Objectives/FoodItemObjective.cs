/*
 * Counts eaten food toward a target, matching either one specific food item or, when no item is
 * set, any food of a given category. The constructor takes its target from the record. The eating
 * handler is wired through SubscribeToEvents when the base class runs Initialize. Each match bumps
 * the serialized counter and calls ReportProgress, which lets the base class latch completion and
 * notify listeners.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Localizations;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Tools.TypesToEnums;
using UnityEngine;

namespace Pelsara.MTF.Objectives
{
	[EnumItem("FoodItem")]
	public class FoodItemObjective : Objective
	{
		[SerializeField]
		private FoodCategory foodCategory;
		[SerializeField]
		private FoodItem foodItem;
		[SerializeField]
		private int requiredEatenCount;
		[SerializeField]
		private int currentEatenCount;

		public FoodItemObjective(ObjectiveRecord record)
			: base(record)
		{
			// When the record's parameter is a food item, foodItem is set and takes priority over
			// the category in Description, AnalyticsName and OnEaten.
			foodCategory = record.FoodCategory;
			foodItem = record.FoodItem;
			requiredEatenCount = record.Count;
		}

		public override int CurrentCount
		{
			get { return currentEatenCount; }
		}

		public override int RequiredCount
		{
			get { return requiredEatenCount; }
		}

		public override string Description
		{
			get
			{
				if (foodItem != null)
				{
					 return LocalizationKeys.CareerPathsFoodItemEaten.FormatLocalized(foodItem.DisplayName);
				}
				else
				{
					 return LocalizationKeys.CareerPathsFoodCategoryEaten.FormatLocalized(foodCategory.DisplayName);
				}
			}
		}

		public override string AnalyticsName
		{
			get
			{
				if (foodItem != null)
				{
					return typeof(FoodItemObjective).Name + "-" + foodItem.Name + "-" + RequiredCount;
				}
				else
				{
					return typeof(FoodItemObjective).Name + "-" + foodCategory.Name + "-" + RequiredCount;
				}
			}
		}

		public override ILoadableTexture GUITexture
		{
			// Unlike Description, the texture prefers the category and uses the item only when the
			// category is null.
			get { return foodCategory != null ? foodCategory.GUITexture : foodItem.GUITexture; }
		}

		protected override void SubscribeToEvents()
		{
			Events.Game.Activities.Eating.OnEaten += OnEaten;
		}

		protected override void UnsubscribeFromEvents()
		{
			Events.Game.Activities.Eating.OnEaten -= OnEaten;
		}

		private void OnEaten(FoodItem foodItem)
		{
			// Once the target is reached, later meals are ignored, so the count stops at
			// RequiredCount. Each matching meal adds exactly one: with 3 required, the third match
			// brings the count to 3 and every meal after that returns here.
			if (currentEatenCount >= RequiredCount)
			{
				return;
			}

			if (this.foodItem != null)
			{
				if(foodItem == this.foodItem)
				{
					currentEatenCount++;
					ReportProgress();
				}
			}
			else if(foodItem.FoodCategory == foodCategory)
			{
				currentEatenCount++;
				ReportProgress();
			}
		}
	}
}
