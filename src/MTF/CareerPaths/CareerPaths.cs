using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Gameplay;
using UnityEngine;

namespace Pelsara.MTF.CareerPaths
{
    /// <summary>
    /// Asset that lists all CareerPath entries.
    /// </summary>
    [CreateAssetMenu(menuName = "Database/CareerPaths", fileName = "CareerPaths")]
    public class CareerPaths : Enum<CareerPath>
    {
        /// <summary>
        /// The careers of a species, in list order.
        /// </summary>
        public static IList<CareerPath> GetCareerPaths(TamagotchiID tamagotchiID)
        {
            List<CareerPath> careerPaths = new List<CareerPath>();
            for (int i = 0; i < Values.Count; i++)
            {
                if (Values[i].Tamagotchi == tamagotchiID)
                {
                    careerPaths.Add(Values[i]);
                }
            }
            return careerPaths;
        }
    }
}
