/*
 * Places the child slots of a pickup group along an arc and returns their pooled pickups.
 * ExecuteInEditMode lets SetRadius lay out the children while editing as well as in play.
 */
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    [ExecuteInEditMode]
    public class PickupSpawner : MonoBehaviour
    {
        private enum SpawnMode { Circle, Straight }
        [SerializeField] private GameObject pickupPrefab;
        [SerializeField] private int numberOfPickups; 
        [SerializeField] private float radius;
        [SerializeField] private Vector2 range;

        [SerializeField] private float straightPadding;
        [SerializeField] private float radiusOffset;
        [SerializeField] private SpawnMode spawnMode;

        public void SetRadius(float radius)
        {
            this.radius = radius;

            //Need this for spwaner component
            if (transform.childCount == 0)
            {
                return;
            }

            for (int i = 0; i < transform.childCount; i++)
            {
                // Angles are spread from range.x in steps of (range.y - range.x) divided by the
                // child count, and the end value itself is not reached. For example, range (0, 90)
                // with three children gives 0, 30 and 60 degrees. Sin on x and cos on y put 0
                // degrees straight up, with angles going clockwise, and each child sits
                // radiusOffset further out than the one before.
                float angle = ((range.y - range.x) / transform.childCount) * i + range.x;

                Vector3 position;
                position.x = transform.position.x + (radius + (radiusOffset * i)) * Mathf.Sin(angle * Mathf.Deg2Rad);
                position.y = transform.position.y + (radius + (radiusOffset * i)) * Mathf.Cos(angle * Mathf.Deg2Rad);
                position.z = transform.position.z;

                transform.GetChild(i).position = position;
            }
        }

        public void DespawnPickups()
        {
            for(int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (child == null || child.childCount == 0)
                {
                    continue;
                }
                // Each slot holds its pickup as its first child. Only active pickups go back to
                // the pool.
                GameObject pickup = child.GetChild(0).gameObject;
                if (pickup != null && pickup.activeSelf)
                {
                    SimplePool.Despawn(pickup);
                }
            }
        }
    }
}
