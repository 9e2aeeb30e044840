using Pelsara.Framework.ResourceAssets.Loading;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Types
{
    /// <summary>
    /// A prefab in Resources, loaded with a load batch and handed out to be spawned through the
    /// pool.
    /// </summary>
    public class ResourcePooledGameObject : ILoadable
    {
        private readonly string resourcePath;
        private GameObject prefab;

        public ResourcePooledGameObject(string resourcePath)
        {
            this.resourcePath = resourcePath;
        }

        public bool IsLoaded
        {
            get { return prefab != null; }
        }

        public void Load()
        {
            prefab = Resources.Load<GameObject>(resourcePath);
        }

        public void Unload()
        {
            prefab = null;
        }

        /// <summary>
        /// The loaded prefab for the given user, or null while it is not loaded.
        /// </summary>
        public GameObject Get(object user)
        {
            return prefab;
        }

        public override string ToString()
        {
            return resourcePath;
        }
    }
}
