// Stand-in for the engine's touch input module: the host's taps and drags delivered as pointer events.
//
// PointerInput is this stand-in's own API (no such class in the engine). Positions are screen pixels.
//   bool Tap(GameObject target)                    press and release on target at its own screen point
//   bool Tap(GameObject target, Vector2 position)
//   bool Drag(GameObject target, Vector2 from, Vector2 to, int steps = 10)   press at from, move in steps, release at to
//   bool Press(GameObject target, Vector2 position), void Move(Vector2 position), void Release()
//                                                   the same in parts, so the host can run frames between them
//   Vector2 ScreenPoint(GameObject target)         where target is on screen (the default tap position)
//   bool Hittable(GameObject target)               whether the engine's raycast could hit target (below)
// They return whether some handler took the press (or the drag). The events go as the engine's input module
// sends them, with target as the object under the pointer the whole time:
//   press:   pointer down to the first object from target up its parents with an IPointerDownHandler
//            (ExecuteEvents.ExecuteHierarchy); that object, or else the first with an IPointerClickHandler, is pressed.
//            The first object with an IDragHandler becomes the drag object.
//   move:    once the pointer is EventSystem.current.pixelDragThreshold (10 without an event system) px from the
//            press, begin drag goes to the drag object (and the pressed object, if another, gets pointer up and
//            loses the click); then drag on every move, with delta.
//   release: pointer up to the pressed object, pointer click to it if it is still the first click handler
//            above target, end drag to the drag object if a drag began.
// A target that is inactive, is scaled to zero (it has no area on screen), has a Graphic that is disabled or not
// a raycast target, or lies under a CanvasGroup with blocksRaycasts off gets nothing (returns false). pointerId
// is 0 (one finger); pressEventCamera is the target's canvas camera (null for a screen-space overlay canvas) or
// Camera.main for a scene object.
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public static class PointerInput
    {
        private static PointerEventData pointer;
        private static GameObject over;

        public static bool Tap(GameObject target) => Tap(target, ScreenPoint(target));

        public static bool Tap(GameObject target, Vector2 position)
        {
            bool taken = Press(target, position);
            Release();
            return taken;
        }

        public static bool Drag(GameObject target, Vector2 from, Vector2 to, int steps = 10)
        {
            bool taken = Press(target, from);
            for (int i = 1; i <= steps; i++)
            {
                Move(Vector2.Lerp(from, to, (float)i / steps));
            }
            Release();
            return taken;
        }

        public static bool Press(GameObject target, Vector2 position)
        {
            Release();
            if (!Hittable(target))
            {
                return false;
            }
            over = target;
            var hit = new RaycastResult { gameObject = target, worldPosition = target.transform.position, screenPosition = position };
            pointer = new PointerEventData(EventSystem.current)
            {
                pointerId = 0,
                position = position,
                pressPosition = position,
                eligibleForClick = true,
                pointerCurrentRaycast = hit,
                pointerPressRaycast = hit,
                pressEventCamera = EventCamera(target)
            };
            GameObject pressed = ExecuteEvents.ExecuteHierarchy(target, pointer, ExecuteEvents.pointerDownHandler) ??
                ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            pointer.pointerPress = pressed;
            pointer.rawPointerPress = target;
            pointer.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(target);
            return pressed != null || pointer.pointerDrag != null;
        }

        public static void Move(Vector2 position)
        {
            if (pointer == null)
            {
                return;
            }
            pointer.delta = position - pointer.position;
            pointer.position = position;
            if (pointer.pointerDrag == null || pointer.delta == Vector2.zero)
            {
                return;
            }
            int threshold = EventSystem.current != null ? EventSystem.current.pixelDragThreshold : 10;
            if (!pointer.dragging && (position - pointer.pressPosition).sqrMagnitude >= threshold * threshold)
            {
                ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.beginDragHandler);
                pointer.dragging = true;
            }
            if (pointer.dragging)
            {
                if (pointer.pointerPress != pointer.pointerDrag)
                {
                    ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerUpHandler);
                    pointer.eligibleForClick = false;
                    pointer.pointerPress = null;
                    pointer.rawPointerPress = null;
                }
                ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.dragHandler);
            }
        }

        public static void Release()
        {
            if (pointer == null)
            {
                return;
            }
            PointerEventData data = pointer;
            pointer = null;
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            if (data.eligibleForClick && data.pointerPress != null && data.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(over))
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            }
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            if (data.pointerDrag != null && data.dragging)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
            }
            data.dragging = false;
            data.pointerDrag = null;
        }

        public static bool Hittable(GameObject target)
        {
            if (target == null || !target.activeInHierarchy)
            {
                return false;
            }
            Vector3 scale = target.transform.lossyScale;
            if (scale.x == 0f || scale.y == 0f)
            {
                return false;
            }
            var graphic = target.GetComponent<Graphic>();
            return (graphic == null || graphic.enabled && graphic.raycastTarget) && CanvasGroup.Allows(target.transform, false);
        }

        // UI objects (with a RectTransform) use their canvas camera, null for a screen-space overlay; others the main camera.
        internal static Camera EventCamera(GameObject target)
        {
            if (!(target.transform is RectTransform))
            {
                return Camera.main;
            }
            var canvas = target.GetComponentInParent<Canvas>();
            return canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
        }

        public static Vector2 ScreenPoint(GameObject target) =>
            RectTransformUtility.WorldToScreenPoint(EventCamera(target), target.transform.position);
    }
}
