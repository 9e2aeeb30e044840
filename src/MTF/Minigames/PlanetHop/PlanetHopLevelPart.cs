/*
 * Represents one pooled level segment. It records which planets were registered on it and whether
 * any of them is a black hole or a sun, and it gives the camera target in world space.
 */
using Pelsara.Pooling;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    public class PlanetHopLevelPart : MonoBehaviour, IOnDespawn
    {
        [SerializeField] private Vector3 cameraCenterOffset;

        private bool hasBlackholeOrSun;

        /// <summary>
        /// The offset is local, so the camera target moves and rotates with the part.
        /// </summary>
        public Vector3 CameraPosition { get { return transform.TransformPoint(cameraCenterOffset); } }
        public bool HasBlackholeOrSun { get { return hasBlackholeOrSun; } }

        private List<PlanetHopPlanet> planets = new List<PlanetHopPlanet>();

        void IOnDespawn.OnDespawn()
        {
            // Resets the registrations so a reused part does not carry planets or the hazard flag
            // from its last use.
            planets.Clear();
            hasBlackholeOrSun = false;
        }

        public void RegisterPlanet(PlanetHopPlanet planet)
        {
            planets.Add(planet);
            // With OR-assignment, the flag stays true once any registered planet is a black hole
            // or a sun, until the part despawns.
            hasBlackholeOrSun |= planet.PlanetType == PlanetHopPlanet.PlanetTypeEnum.Blackhole || 
                                planet.PlanetType == PlanetHopPlanet.PlanetTypeEnum.Sun;
        }

        /// <summary>
        /// Despawns every registered planet that is still active, except the given one.
        /// </summary>
        public void DespawnOtherPlanets(PlanetHopPlanet planet)
        {
            for (int i = 0; i < planets.Count; i++)
            {
                PlanetHopPlanet p = planets[i];
                if (p == planet)
                {
                    continue;
                }

                if (p.gameObject.activeSelf)
                {
                    p.Despawn();
                }
            }
        }
    }
}
