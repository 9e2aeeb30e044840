using System.Collections.Generic;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// The player circles a planet; a tap sends it off along its orbit's tangent, and it lands on
    /// the first other planet whose trigger it is in, which moves the course on. Going off screen
    /// or into a death zone kills it; a continue puts it back on the last planet it hopped to.
    /// </summary>
    [RequireComponent(typeof(CircleCollider2D))]
    public class PlanetHopPlayer : MonoBehaviour, IOnSpawn
    {
        [SerializeField] private float jumpSpeed = 8f;

        private readonly List<PlanetHopPlanet> touchingPlanets = new List<PlanetHopPlanet>();

        private PlanetHopPlanet planet;
        private PlanetHopPlanet leftPlanet;
        private float angle;
        private Vector3 velocity;
        private bool isLanded;
        private bool isDead;

        void IOnSpawn.OnSpawn()
        {
            touchingPlanets.Clear();
            planet = null;
            leftPlanet = null;
            velocity = Vector3.zero;
            isLanded = false;
            isDead = false;
        }

        /// <summary>
        /// Leaves the planet once the course has moved to it; the first jump starts the game and
        /// the first after a continue plays on.
        /// </summary>
        public void Jump()
        {
            if (isDead || planet == null || !isLanded || PlanetHopManager.Instance.minigameState == PlanetHopManager.MinigameState.Paused)
            {
                return;
            }

            PlanetHopManager.Instance.TryStartGame();

            Vector3 radial = (transform.position - planet.transform.position).normalized;
            velocity = new Vector3(-radial.y, radial.x, 0f) * (planet.OrbitSpeed < 0f ? -jumpSpeed : jumpSpeed);
            leftPlanet = planet;
            planet = null;
            isLanded = false;
        }

        public void Die()
        {
            if (isDead)
            {
                return;
            }

            isDead = true;
            planet = null;
            velocity = Vector3.zero;
            PlanetHopManager.Instance.TryToEndGame();
        }

        public void Resurrect(PlanetHopPlanet planet)
        {
            isDead = false;
            leftPlanet = null;
            this.planet = planet;
            angle = 0f;
            isLanded = true;
            PlaceOnOrbit();
        }

        private void Update()
        {
            if (isDead || PlanetHopManager.Instance.minigameState == PlanetHopManager.MinigameState.Paused)
            {
                return;
            }

            if (planet != null)
            {
                angle += planet.OrbitSpeed * Time.deltaTime;
                PlaceOnOrbit();
                return;
            }

            transform.position += velocity * Time.deltaTime;

            for (int i = 0; i < touchingPlanets.Count; i++)
            {
                PlanetHopPlanet target = touchingPlanets[i];
                if (target != leftPlanet && target.gameObject.activeInHierarchy && target.PlanetType == PlanetHopPlanet.PlanetTypeEnum.Planet)
                {
                    Land(target);
                    return;
                }
            }

            if (velocity != Vector3.zero && PlanetHopManager.Instance.CheckOutOfBounds(transform.position, true))
            {
                Die();
            }
        }

        private void Land(PlanetHopPlanet target)
        {
            planet = target;
            velocity = Vector3.zero;
            Vector3 offset = transform.position - target.transform.position;
            angle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
            PlaceOnOrbit();
            PlanetHopManager.Instance.HopToPlanet(target, () => isLanded = true);
        }

        private void PlaceOnOrbit()
        {
            float radians = angle * Mathf.Deg2Rad;
            transform.position = planet.transform.position + new Vector3(Mathf.Cos(radians), Mathf.Sin(radians), 0f) * planet.OrbitRadius;
            transform.rotation = Quaternion.Euler(0f, 0f, angle);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            PlanetHopPlanet target = other.GetComponent<PlanetHopPlanet>();
            if (target != null && !touchingPlanets.Contains(target))
            {
                touchingPlanets.Add(target);
            }
        }

        /// <summary>
        /// Once out of the planet it jumped from, the player may land on it again.
        /// </summary>
        private void OnTriggerExit2D(Collider2D other)
        {
            PlanetHopPlanet target = other.GetComponent<PlanetHopPlanet>();
            touchingPlanets.Remove(target);
            if (target == leftPlanet)
            {
                leftPlanet = null;
            }
        }
    }
}
