using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// A body in a level part. The player lands on a planet when it enters the planet's trigger
    /// and circles it at OrbitRadius; black holes and suns are never landed on (their death zones
    /// kill). Orbits get faster as the game gets more difficult.
    /// </summary>
    [RequireComponent(typeof(CircleCollider2D))]
    public class PlanetHopPlanet : MonoBehaviour, IOnSpawn
    {
        public enum PlanetTypeEnum
        {
            Planet,
            Blackhole,
            Sun
        }

        [SerializeField] private PlanetTypeEnum planetType;
        [SerializeField] private float orbitRadius = 1.5f;

        /// <summary>
        /// Degrees per second at the start and at full difficulty.
        /// </summary>
        [SerializeField] private float orbitSpeed = 90f;
        [SerializeField] private float maxOrbitSpeed = 240f;
        [SerializeField] private bool clockwise;

        public PlanetTypeEnum PlanetType
        {
            get { return planetType; }
        }

        public float OrbitRadius
        {
            get { return orbitRadius; }
        }

        /// <summary>
        /// Degrees per second around the planet, negative when clockwise.
        /// </summary>
        public float OrbitSpeed
        {
            get
            {
                float speed = Mathf.Lerp(orbitSpeed, maxOrbitSpeed, Mathf.Clamp01(PlanetHopManager.Instance.DifficultyFraction));
                return clockwise ? -speed : speed;
            }
        }

        /// <summary>
        /// Its part was spawned: the planet is back (also after a Despawn) and joins the part.
        /// </summary>
        void IOnSpawn.OnSpawn()
        {
            gameObject.SetActive(true);
            GetComponentInParent<PlanetHopLevelPart>().RegisterPlanet(this);
        }

        /// <summary>
        /// Leaves the course until its part is spawned again.
        /// </summary>
        public void Despawn()
        {
            gameObject.SetActive(false);
        }
    }
}
