// Stand-in for UnityEngine.Component (a part attached to a GameObject; forwards lookups to it).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectValue;
        internal bool awoken;

        public GameObject gameObject => gameObjectValue;

        public Transform transform => gameObjectValue?.transform;

        internal override string GetName() => gameObjectValue != null ? gameObjectValue.name : base.GetName();

        internal override void SetName(string value)
        {
            if (gameObjectValue != null)
            {
                gameObjectValue.name = value;
            }
        }

        /// <summary>
        /// Setting passes any string to the GameObject, and CompareTag only compares strings here;
        /// Unity reports an error for a tag that is not defined in the project.
        /// </summary>
        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component[] GetComponents(Type type) => gameObject.GetComponents(type);

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        public Component GetComponentInChildren(Type type, bool includeInactive = false) => gameObject.GetComponentInChildren(type, includeInactive);

        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => gameObject.GetComponentsInChildren(type, includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        public void GetComponentsInChildren<T>(List<T> result) => GetComponentsInChildren(false, result);

        // Fills the list with the found components, replacing what it held.
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(GetComponentsInChildren<T>(includeInactive));
        }

        public Component GetComponentInParent(Type type, bool includeInactive = false) => gameObject.GetComponentInParent(type, includeInactive);

        public T GetComponentInParent<T>(bool includeInactive = false) => gameObject.GetComponentInParent<T>(includeInactive);

        public Component[] GetComponentsInParent(Type type, bool includeInactive = false) => gameObject.GetComponentsInParent(type, includeInactive);

        public T[] GetComponentsInParent<T>(bool includeInactive = false) => gameObject.GetComponentsInParent<T>(includeInactive);
    }
}
