// Stand-in for UnityEngine.EventSystems BaseEventData, PointerEventData and RaycastResult (event payloads).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        /// <summary>
        /// The event system is dropped here; Unity keeps it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }

        public bool used { get; private set; }

        public void Use() => used = true;

        public void Reset() => used = false;
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public int pointerId { get; set; }

        // Screen pixels.
        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 pressPosition { get; set; }

        public bool eligibleForClick { get; set; }

        public bool dragging { get; set; }

        public GameObject pointerPress { get; set; }

        public GameObject rawPointerPress { get; set; }

        public GameObject pointerDrag { get; set; }

        public RaycastResult pointerCurrentRaycast { get; set; }

        public RaycastResult pointerPressRaycast { get; set; }

        // The camera of the pressed object's canvas (null for a screen-space overlay canvas), or the scene camera.
        public Camera pressEventCamera { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }

        public Vector3 worldPosition;

        public Vector2 screenPosition;

        /// <summary>
        /// Unity also needs a raycaster module; here gameObject alone suffices.
        /// </summary>
        public bool isValid => gameObject != null;
    }
}
