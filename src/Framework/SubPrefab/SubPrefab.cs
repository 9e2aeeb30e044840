using UnityEngine;

namespace Pelsara.Framework.SubPrefab
{
    /// <summary>
    /// Stands in a prefab for a nested prefab. Its instance is the child holding the instance's
    /// component: one already under it, or else a new child made on Awake or on first use.
    /// </summary>
    public abstract class SubPrefab : MonoBehaviour
    {
        private GameObject instanceGameObject;

        public GameObject InstanceGameObject
        {
            get
            {
                Instantiate();
                return instanceGameObject;
            }
        }

        protected virtual void Awake()
        {
            Instantiate();
        }

        public void Instantiate()
        {
            if (instanceGameObject != null)
            {
                return;
            }

            instanceGameObject = FindOrCreateInstance();
            OnInstantiate();
        }

        protected abstract GameObject FindOrCreateInstance();

        /// <summary>
        /// Called once the instance exists.
        /// </summary>
        protected virtual void OnInstantiate()
        {
        }

        protected virtual void OnValidate()
        {
        }
    }
}
