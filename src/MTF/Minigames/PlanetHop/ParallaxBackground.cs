/*
 * Scrolls the material's main texture vertically. The scroll rate is the distance the object moved
 * since the last frame times moveSpeed. When that rate is at most 0.01, it uses idleSpeed instead
 * so the background keeps drifting.
 */
using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// Used to move the background
    /// </summary>
    [RequireComponent(typeof(Renderer))]
    public class ParallaxBackground : MonoBehaviour
    {
        
        [SerializeField]private float moveSpeed;

        [SerializeField,Tooltip("Used when the player is not moving")]
        private float idleSpeed;

        private Renderer renderer;
        private Vector3 lastPosition;
        private float lastRotation;
        private Vector2 offset = Vector2.zero;

        private void Awake()
        {
            // Later, renderer.material gives this renderer its own material instance, so the
            // offset does not change other objects that share the material.
            renderer = GetComponent<Renderer>();
            lastPosition = transform.position;
        }

        private void Update()
        {
            float speed = Vector3.Distance(lastPosition, transform.position) * moveSpeed;
            if(speed <= 0.01f)
            {
                speed = idleSpeed;
            }
            offset.y += speed * Time.deltaTime;
            renderer.material.SetTextureOffset("_MainTex", offset);
            lastPosition = transform.position;
        }
    }
}
