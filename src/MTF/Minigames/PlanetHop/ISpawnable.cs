/*
 * Initializes a spawned object within a planet-hop level part.
 */
using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    public interface ISpawnable
    {
        /// <summary>
        /// objects is optional and defaults to null.
        /// </summary>
        void Initialize(PlanetHopLevelPart levelPart, GameObject[] objects = null);
    }
}
