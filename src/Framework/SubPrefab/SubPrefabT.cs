/*
 * Gives a sub prefab typed access to its instance: the base class's one-time Instantiate finds or
 * creates the child, and this class keeps that child's T component.
 */
using UnityEngine;

namespace Pelsara.Framework.SubPrefab
{
    /// <summary>
    /// A sub prefab whose instance is reached through its component of type T.
    /// </summary>
    public abstract class SubPrefab<T> : SubPrefab where T : Component
    {
        private T instance;

        public T Instance
        {
            get
            {
                Instantiate();
                return instance;
            }
        }

        protected override GameObject FindOrCreateInstance()
        {
            foreach (Transform child in transform)
            {
                // The first direct child that has a T is taken; a child without one leaves
                // instance null until a later child or the new object sets it.
                instance = child.GetComponent<T>();
                if (instance != null)
                {
                    return child.gameObject;
                }
            }

            var instanceObject = new GameObject(typeof(T).Name, typeof(RectTransform));
            instanceObject.transform.SetParent(transform, false);
            instance = instanceObject.AddComponent<T>();
            return instanceObject;
        }
    }
}
