using UnityEngine;

namespace Pelsara.Pooling
{
    /// <summary>
    /// Put on every object that SimplePool makes; it remembers the prefab the object came from.
    /// </summary>
    public class PoolMember : MonoBehaviour
    {
        public bool IsSpawned { get; internal set; }

        internal GameObject Prefab { get; set; }

        public void Despawn()
        {
            SimplePool.Despawn(gameObject);
        }
    }
}
