/*
 * Reuses prefab copies through one stack of despawned copies per prefab. Every Spawn overload goes
 * through Take, which preloads if asked, then pops a live copy or creates one. The copy is then
 * placed and handed to Activate, which marks it spawned, enables it and notifies IOnSpawn
 * listeners. Despawn notifies IOnDespawn listeners, deactivates the copy and pushes it onto the
 * stack of the prefab it came from. All of this runs through the shared pools dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Pooling
{
    /// <summary>
    /// Reuses copies of prefabs. Spawn takes a despawned copy of the prefab, or makes a new one
    /// (IOnPool), activates it and calls IOnSpawn; Despawn calls IOnDespawn and deactivates it for
    /// the next Spawn. An object that no pool made is destroyed by Despawn.
    /// </summary>
    public static class SimplePool
    {
        /// <summary>
        /// Keyed by prefab reference. A copy enters a stack only through Despawn or preloading, and
        /// destroyed copies may linger until Take or ClearPool skips them.
        /// </summary>
        private static readonly Dictionary<GameObject, Stack<PoolMember>> pools = new Dictionary<GameObject, Stack<PoolMember>>();

        public static GameObject Spawn(GameObject prefab)
        {
            // A null parent puts the copy at the scene root, so the prefab's local position
            // becomes its world position. A preload of 0 creates nothing in advance.
            return Spawn(prefab, null, 0);
        }

        /// <summary>
        /// The copy gets the prefab's local position, rotation and scale under parent.
        /// </summary>
        public static GameObject Spawn(GameObject prefab, Transform parent, int preload = 0)
        {
            PoolMember member = Take(prefab, preload);
            Transform transform = member.transform;
            // The copy is parented before its local values are set, so they are relative to the
            // new parent; all placement happens before Activate, so listeners see the final pose.
            transform.SetParent(parent, false);
            transform.localPosition = prefab.transform.localPosition;
            transform.localRotation = prefab.transform.localRotation;
            transform.localScale = prefab.transform.localScale;
            return Activate(member);
        }

        public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation, int preload = 0)
        {
            PoolMember member = Take(prefab, preload);
            // Detaching first makes position and rotation world values; localScale is not touched
            // here.
            member.transform.SetParent(null, false);
            member.transform.position = position;
            member.transform.rotation = rotation;
            return Activate(member);
        }

        public static T Spawn<T>(T prefab) where T : Component
        {
            // GetComponent searches only the copy's root object, not its children.
            return Spawn(prefab.gameObject).GetComponent<T>();
        }

        public static T Spawn<T>(T prefab, Transform parent) where T : Component
        {
            return Spawn(prefab.gameObject, parent).GetComponent<T>();
        }

        public static void Despawn<T>(T component) where T : Component
        {
            Despawn(component.gameObject);
        }

        public static void Despawn(GameObject instance)
        {
            PoolMember member = instance.GetComponent<PoolMember>();
            if (member == null)
            {
                Object.Destroy(instance);
                return;
            }
            // A second Despawn of the same copy stops here, so it cannot be pushed twice and
            // handed out to two callers.
            if (!member.IsSpawned)
            {
                return;
            }

            member.IsSpawned = false;
            foreach (IOnDespawn listener in instance.GetComponentsInChildren<IOnDespawn>(true))
            {
                listener.OnDespawn();
            }
            // Deactivated only after the listeners, so they run while the object is still active.
            instance.SetActive(false);
            // GetPool recreates the stack if ClearPool removed it, so copies spawned before a
            // clear still return to a pool.
            GetPool(member.Prefab).Push(member);
        }

        /// <summary>
        /// Destroys the despawned copies of the prefab.
        /// </summary>
        public static void ClearPool(GameObject prefab)
        {
            Stack<PoolMember> pool;
            if (!pools.TryGetValue(prefab, out pool))
            {
                return;
            }
            // Only despawned copies are in the stack; spawned copies are left alone, and entries
            // already destroyed elsewhere are skipped.
            foreach (PoolMember member in pool)
            {
                if (member != null)
                {
                    Object.Destroy(member.gameObject);
                }
            }
            pools.Remove(prefab);
        }

        private static Stack<PoolMember> GetPool(GameObject prefab)
        {
            Stack<PoolMember> pool;
            if (!pools.TryGetValue(prefab, out pool))
            {
                pool = new Stack<PoolMember>();
                pools.Add(prefab, pool);
            }
            return pool;
        }

        /// <summary>
        /// A despawned copy, skipping destroyed ones, or a new one; first makes despawned copies
        /// until the pool holds preload of them.
        /// </summary>
        private static PoolMember Take(GameObject prefab, int preload)
        {
            Stack<PoolMember> pool = GetPool(prefab);
            // Preload counts the copies already in the stack. With preload 3 and an empty stack,
            // three copies are made, and one is popped below, leaving two ready.
            while (pool.Count < preload)
            {
                PoolMember preloaded = Create(prefab);
                preloaded.gameObject.SetActive(false);
                pool.Push(preloaded);
            }

            while (pool.Count > 0)
            {
                PoolMember member = pool.Pop();
                // Unity's null check catches copies destroyed while pooled; they are dropped
                // instead of reused.
                if (member != null)
                {
                    return member;
                }
            }
            return Create(prefab);
        }

        private static PoolMember Create(GameObject prefab)
        {
            GameObject instance = Object.Instantiate(prefab);
            PoolMember member = instance.GetComponent<PoolMember>();
            if (member == null)
            {
                // A PoolMember already on the prefab is reused, so only one exists per copy.
                member = instance.AddComponent<PoolMember>();
            }
            member.Prefab = prefab;
            member.IsSpawned = false;
            // IOnPool runs once per copy, when it is created, and reaches inactive children too.
            foreach (IOnPool listener in instance.GetComponentsInChildren<IOnPool>(true))
            {
                listener.OnPool();
            }
            return member;
        }

        private static GameObject Activate(PoolMember member)
        {
            member.IsSpawned = true;
            member.gameObject.SetActive(true);
            foreach (IOnSpawn listener in member.GetComponentsInChildren<IOnSpawn>(true))
            {
                listener.OnSpawn();
            }
            return member.gameObject;
        }
    }
}
