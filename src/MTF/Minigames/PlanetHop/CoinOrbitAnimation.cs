/*
 * Spins the object about its z axis at rotationSpeed degrees per second, and skips the rotation
 * entirely when the speed is zero.
 */
using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// Used to rotate the coin circle
    /// </summary>
    public class CoinOrbitAnimation : MonoBehaviour
    {
        [SerializeField] private float rotationSpeed;

        public float RotationSpeed
        {
            get { return rotationSpeed; }
            set { rotationSpeed = value; }
        }

        private void Update()
        {
            if (rotationSpeed == 0f)
            {
                return;
            }

            transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime);
        }
    }
}
