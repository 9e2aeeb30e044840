/*
 * Swings the object about z along a sine of Time.time, between -maxRotation and +maxRotation
 * degrees, with speed as the angular frequency.
 */
using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// Used to rotate the hand prefab
    /// </summary>
    public class HandRotator : MonoBehaviour
    {
        [SerializeField] private float speed = 2f;
        [SerializeField] private float maxRotation = 45f;

        private void Update()
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, maxRotation * Mathf.Sin(Time.time * speed));
        }
    }
}
