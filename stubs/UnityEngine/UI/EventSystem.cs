// Stand-in for UnityEngine.EventSystems.EventSystem (the scene's event system: current, drag threshold, UI raycast).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        public int pixelDragThreshold { get; set; } = 10;

        protected override void OnEnable()
        {
            base.OnEnable();
            if (current == null)
            {
                current = this;
            }
        }

        protected override void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
            base.OnDisable();
        }

        // The raycast-target graphics whose rect holds the pointer position, top-most (last drawn) first.
        // Scene objects (physics raycasts) are not hit: nothing has a shape here.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<Graphic>();
            foreach (Graphic g in FindObjectsOfType<Graphic>())
            {
                if (g.enabled && g.raycastTarget && g.rectTransform != null && CanvasGroup.Allows(g.transform, false) &&
                    RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, PointerInput.EventCamera(g.gameObject)))
                {
                    hits.Add(g);
                }
            }
            foreach (Graphic g in hits.OrderByDescending(DrawOrder, Comparer<List<int>>.Create(CompareOrder)))
            {
                raycastResults.Add(new RaycastResult { gameObject = g.gameObject, worldPosition = g.transform.position, screenPosition = eventData.position });
            }
        }

        // Root creation order, then the sibling index at each level: the engine draws in this order.
        private static List<int> DrawOrder(Graphic g)
        {
            var order = new List<int>();
            Transform t = g.transform;
            for (; t.parent != null; t = t.parent)
            {
                order.Insert(0, t.GetSiblingIndex());
            }
            order.Insert(0, t.gameObject.GetInstanceID());
            return order;
        }

        private static int CompareOrder(List<int> a, List<int> b)
        {
            for (int i = 0; i < a.Count && i < b.Count; i++)
            {
                if (a[i] != b[i])
                {
                    return a[i].CompareTo(b[i]);
                }
            }
            return a.Count.CompareTo(b.Count);
        }
    }
}
