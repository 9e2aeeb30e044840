using UnityEngine;

namespace Pelsara.MTF.Effects
{
    /// <summary>
    /// Plays a copy of its particle prefab at its own position; the copy removes itself once the
    /// system's duration has passed.
    /// </summary>
    public class ParticleSpawner : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem particlePrefab;

        public void Play()
        {
            ParticleSystem particles = Instantiate(particlePrefab, transform.position, transform.rotation);
            particles.Play(true);
            Destroy(particles.gameObject, particles.main.duration);
        }
    }
}
