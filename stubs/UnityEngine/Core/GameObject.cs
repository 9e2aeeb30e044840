// Stand-in for UnityEngine.GameObject (engine object model: components, activation, scene membership).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        // Every live GameObject, in creation order (scene roots and children, prefab templates too).
        internal static readonly List<GameObject> All = new List<GameObject>();
        // Set while a registered prefab factory runs: objects made then are templates (never awake).
        internal static bool buildingAsset;

        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal int sceneHandle;
        private bool activeSelfValue = true;
        private Transform transformValue;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, null)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isAsset = buildingAsset;
            sceneHandle = isAsset ? 0 : SceneManager.ActiveHandle;
            All.Add(this);
            bool rect = components != null && components.Contains(typeof(RectTransform));
            AttachTransform(rect ? new RectTransform() : new Transform());
            if (components != null)
            {
                foreach (Type t in components)
                {
                    if (!typeof(Transform).IsAssignableFrom(t))
                    {
                        AddComponent(t);
                    }
                }
            }
        }

        // Clone constructor: bare object with the given transform, no components yet.
        internal GameObject(string name, Transform transform, bool active)
        {
            this.name = name;
            activeSelfValue = active;
            sceneHandle = SceneManager.ActiveHandle;
            All.Add(this);
            AttachTransform(transform);
        }

        internal void AttachTransform(Transform t)
        {
            t.gameObjectValue = this;
            transformValue = t;
            components.Insert(0, t);
        }

        // Turns the plain Transform into a RectTransform in place (keeps hierarchy and local values).
        internal RectTransform UpgradeToRect()
        {
            if (transformValue is RectTransform r)
            {
                return r;
            }
            Transform old = transformValue;
            var rt = new RectTransform();
            rt.gameObjectValue = this;
            rt.CopyLocalFrom(old);
            rt.parentValue = old.parentValue;
            if (old.parentValue != null)
            {
                int i = old.parentValue.children.IndexOf(old);
                old.parentValue.children[i] = rt;
            }
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children)
            {
                child.parentValue = rt;
            }
            old.children.Clear();
            old.destroyed = true;
            components[components.IndexOf(old)] = rt;
            transformValue = rt;
            return rt;
        }

        public Transform transform => transformValue;

        public GameObject gameObject => this;

        /// <summary>
        /// Any string is accepted here; Unity throws when the tag being set is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is kept here; Unity accepts only layers 0 to 31 and reports an error for other
        /// values.
        /// </summary>
        public int layer { get; set; }

        public bool CompareTag(string tag) => this.tag == tag;

        public Scene scene => new Scene(transform.root.gameObject.sceneHandle);

        internal void MoveToScene(int handle)
        {
            foreach (Transform t in transform.SelfAndDescendants())
            {
                t.gameObject.sceneHandle = handle;
            }
        }

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy =>
            activeSelfValue && !isAsset && !destroyed && (transform.parentValue == null || transform.parentValue.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfValue || destroyed)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            bool nowActive = activeInHierarchy;
            if (wasActive != nowActive)
            {
                Lifecycle.HierarchyActivationChanged(this, nowActive);
            }
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform))
            {
                return UpgradeToRect();
            }
            return Lifecycle.Add(this, componentType);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (Alive(c) && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component[] GetComponents(Type type) => components.Where(c => Alive(c) && type.IsInstanceOfType(c)).ToArray();

        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();

        public Component GetComponentInChildren(Type type, bool includeInactive = false) =>
            GetComponentsInChildren(type, includeInactive).FirstOrDefault();

        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var result = new List<Component>();
            CollectInChildren(transform, type, includeInactive, result);
            return result.ToArray();
        }

        private static void CollectInChildren(Transform t, Type type, bool includeInactive, List<Component> result)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
            {
                return;
            }
            result.AddRange(t.gameObject.GetComponents(type));
            foreach (Transform child in t.children.ToArray())
            {
                CollectInChildren(child, type, includeInactive, result);
            }
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();

        public void GetComponentsInChildren<T>(List<T> result) => GetComponentsInChildren(false, result);

        // Fills the list with the found components, replacing what it held.
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(GetComponentsInChildren<T>(includeInactive));
        }

        public Component GetComponentInParent(Type type, bool includeInactive = false) =>
            GetComponentsInParent(type, includeInactive).FirstOrDefault();

        public T GetComponentInParent<T>(bool includeInactive = false) => (T)(object)GetComponentInParent(typeof(T), includeInactive);

        public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
        {
            var result = new List<Component>();
            for (Transform t = transform; t != null; t = t.parentValue)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    result.AddRange(t.gameObject.GetComponents(type));
                }
            }
            return result.ToArray();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false) =>
            GetComponentsInParent(typeof(T), includeInactive).Cast<T>().ToArray();

        // Fills the list with the found components, replacing what it held.
        public void GetComponentsInParent<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(GetComponentsInParent<T>(includeInactive));
        }
    }
}
