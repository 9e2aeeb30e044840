/*
 * Maps each ObjectiveType to its Objective subclass, either as a Type or as a new instance built
 * from an ObjectiveRecord. The two switches list the same four cases in the same order and must be
 * kept in step. A value missing from either switch, including an integer cast to ObjectiveType
 * outside the named members, throws ArgumentOutOfRangeException naming the parameter e.
 */
using System;

namespace Pelsara.MTF.Objectives
{
    public static class ObjectiveTypeUtility
    {
        public static Type ToType (this ObjectiveType e)
        {
            switch (e)
            {
                case ObjectiveType.CostumeItem:
                    return typeof(CostumeItemObjective);
                case ObjectiveType.FoodItem:
                    return typeof(FoodItemObjective);
                case ObjectiveType.Minigame:
                    return typeof(MinigameObjective);
                case ObjectiveType.TownItem:
                    return typeof(TownItemObjective);
                default:
                    throw new ArgumentOutOfRangeException("e");
            }
        }

        /// <summary>
        /// The record is passed straight to the chosen constructor with no checks here, so a null
        /// record reaches the subclass unchanged.
        /// </summary>
        public static Objective CreateInstance (this ObjectiveType e, ObjectiveRecord record)
        {
            switch (e)
            {
                case ObjectiveType.CostumeItem:
                    return new CostumeItemObjective (record);
                case ObjectiveType.FoodItem:
                    return new FoodItemObjective(record);
                case ObjectiveType.Minigame:
                    return new MinigameObjective(record);
                case ObjectiveType.TownItem:
                    return new TownItemObjective(record);
                default:
                    throw new ArgumentOutOfRangeException("e");
            }
        }
    }
}
