/*
 * Suggests a food that would move the active Tamagotchi toward a still-locked form of its next
 * evolution phase. Each category the current Tamagotchi likes and that gives positive points to a
 * locked successor gets a weight. One category is drawn by weight, and the GUI texture of a liked
 * food from that category is returned. Hints run only when the Tamagotchi is not adult and the
 * shared food conditions hold.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.General;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Activities.Eating;
using UnityEngine;

namespace Pelsara.MTF.Onboarding
{
    [RequireComponent(typeof(EatingWindow))]
    public class EvolutionFoodHints : HintsBehaviour
    {
        /// <summary>
        /// This list is static, so all instances share it. It is cleared at the start of each call,
        /// and its contents mean something only during that call.
        /// </summary>
        private static readonly RandomList<FoodCategory> foodCategoryChances = new RandomList<FoodCategory>();

        protected override ILoadableTexture GetHintTexture()
        {
            var nextPhaseTamagotchis = EvolutionPhaseIDs.GetNextPhaseTamagotchis();

            foodCategoryChances.Clear();
            var currentTamagotchiID = Services.ActiveTamagotchi.TamagotchiID;
            for (var i = 0; i < nextPhaseTamagotchis.Count; i++)
            {
                var nextTamagotchiID = nextPhaseTamagotchis[i];
                // Successors that are already unlocked are skipped, so only locked forms steer the
                // hint.
                if (!nextTamagotchiID.IsLocked)
                {
                    continue;
                }

                for (var j = 0; j < FoodCategory.Values.Count; j++)
                {
                    var foodCategory = FoodCategory.Values[j];
                    if (!currentTamagotchiID.LikesFoodCategory(foodCategory))
                    {
                        continue;
                    }

                    var foodPoints = nextTamagotchiID.GetEvolutionPointsFromCategory(foodCategory);
                    if (foodPoints <= 0)
                    {
                        continue;
                    }

                    // The weight is points raised to ChanceExponent. With an exponent of 2,
                    // categories worth 1 and 3 points get weights 1 and 9, which favours the
                    // stronger category. A category that rewards several locked forms is added
                    // once for each of them.
                    foodCategoryChances.Add(foodCategory, Mathf.Pow(foodPoints, GeneralSheet.Hints.ChanceExponent));
                }
            }

            var randomFoodCategory = foodCategoryChances.ChooseRandom();
            var foodItem = Services.ActiveTamagotchi.TamagotchiID.GetLikedFoodFromCategory(randomFoodCategory);
            // When no liked food exists in the drawn category, null fails the base class's
            // hint-texture check, and the base class tries again on the next frame.
            if (foodItem == null)
            {
                return null;
            }

            return foodItem.GUITexture;
        }

        protected override void CheckConditions()
        {
            CheckNotEquals("Is not adult", ActiveTamagotchi.Instance.TamagotchiID.EvolutionPhaseID,
                EvolutionPhaseID.Adult);
            CheckFoodConditions();
        }
    }
}
