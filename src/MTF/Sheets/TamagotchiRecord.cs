/*
 * One row of species data read from a worksheet. Each Column attribute ties a private serialized
 * field to the header of that name, and read-only properties expose the fields. Only the Likes
 * column carries Optional = true.
 */
using System;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Food;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// One species: its evolution phase, the foods it likes and the evolution points each food
    /// category gives it.
    /// </summary>
    [Serializable]
    public class TamagotchiRecord
    {
        [SerializeField, Column(Name = "TamagotchiID")]
        private TamagotchiID tamagotchiID;

        [SerializeField, Column(Name = "EvolutionPhaseID")]
        private EvolutionPhaseID evolutionPhaseID;

        /// <summary>
        /// The one optional column here, so its cell may be left blank.
        /// </summary>
        [SerializeField, Column(Name = "Likes", Optional = true)]
        private FoodItem[] likes;

        /// <summary>
        /// Evolution points are held as six separate int columns, FruitEP through SnacksEP, one per
        /// food category, rather than as a table keyed by category.
        /// </summary>
        [SerializeField, Column(Name = "FruitEP")]
        private int fruitEP;

        [SerializeField, Column(Name = "VegetablesEP")]
        private int vegetablesEP;

        [SerializeField, Column(Name = "MeatEP")]
        private int meatEP;

        [SerializeField, Column(Name = "SweetsEP")]
        private int sweetsEP;

        [SerializeField, Column(Name = "SeafoodEP")]
        private int seafoodEP;

        [SerializeField, Column(Name = "SnacksEP")]
        private int snacksEP;

        public TamagotchiID TamagotchiID => tamagotchiID;
        public EvolutionPhaseID EvolutionPhaseID => evolutionPhaseID;
        /// <summary>
        /// Returns the stored array itself, so changes a caller makes to it change this record.
        /// </summary>
        public FoodItem[] Likes => likes;
        public int FruitEP => fruitEP;
        public int VegetablesEP => vegetablesEP;
        public int MeatEP => meatEP;
        public int SweetsEP => sweetsEP;
        public int SeafoodEP => seafoodEP;
        public int SnacksEP => snacksEP;
    }
}
