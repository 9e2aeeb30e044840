/*
 * Turns pointer events on a transparent UI surface into touch tracking plus touch-down, touch-up,
 * drag and swipe events. Touches are kept in a dictionary keyed by pointer ID from pointer down or
 * drag begin until pointer up or drag end, and the index and position accessors read from it. Drag
 * callbacks are wired through an EventTrigger added in Awake. Each drag begin is treated as a
 * pointer down and each drag end as a pointer up. Swipe direction is decided once per touch, from
 * the speed of its first drag event in inches per second.
 */
using Pelsara.Framework.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Touch
{
    public class TouchController : PassThroughClickSurface, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        private float swipeThreshold = 2f;

        private Events.Event<PointerEventData> onTouchDownEvent = new Events.Event<PointerEventData>();

        public event Action<PointerEventData> OnTouchDownEvent
        {
            add
            {
                onTouchDownEvent += value;
            }

            remove
            {
                onTouchDownEvent -= value;
            }
        }

        public event Action<PointerEventData> OnTouchUpEvent;

        public event OnSwipeLeftRightDelegate OnSwipeLeftRightEvent;
        public event OnSwipeUpDownDelegate OnSwipeUpDownEvent;

        public event OnDragDelegate OnDragEvent;

        /// <summary>
        /// Active touches keyed by pointer ID. An entry exists only between the first down or drag
        /// and the next up or drag end.
        /// </summary>
        private Dictionary<int, PointerEventData> touches = new Dictionary<int, PointerEventData>();

        /// <summary>
        /// Per pointer ID, whether the swipe check has already run for the current touch. It is
        /// reset on pointer down and on pointer up.
        /// </summary>
        private Dictionary<int, bool> hasSwiped = new Dictionary<int, bool>();

        /// <summary>
        /// The total count of touches.
        /// </summary>
        public int TouchCount => touches.Count;

        /// <summary>
        /// Gets the ID of the touch at the specified index.
        /// </summary>
        /// <param name="index">The index of the touch.</param>
        public int GetTouchId(int index)
        {
            // A dictionary's Keys and Values enumerate in matching order, so the same index gives
            // the same touch here and in GetPosition(int).
            return touches.Keys.ElementAt(index);
        }

        /// <summary>
        /// Gets the position of a touch at the specified index. The index is below <see cref="TouchCount"/>.
        /// </summary>
        /// <param name="index">The index of the touch.</param>
        public Vector2 GetPosition(int index)
        {
            return touches.Values.ElementAt(index).position;
        }

        /// <summary>
        /// Gets the position of the first active touch.
        /// </summary>
        public Vector2 Position
        {
            get
            {
                // With no touches, FirstOrDefault yields null, so this needs TouchCount above
                // zero.
                return touches.Values.FirstOrDefault().position;
            }
        }

        /// <summary>
        /// Gets the position of a specified <see cref="PointerEventData"/>.
        /// </summary>
        /// <param name="data">The <see cref="PointerEventData"/> to get the position from.</param>
        public Vector2 GetPosition(PointerEventData data)
        {
            PointerEventData touch;
            if (touches.TryGetValue(data.pointerId, out touch))
            {
                return touch.position;
            }

            return Vector2.zero;
        }

        /// <returns>Whether a touch is active, based on the specified <see cref="PointerEventData"/>.</returns>
        /// <param name="pointerData">The touch to check with.</param>
        public bool IsDown(PointerEventData pointerData)
        {
            return touches.ContainsKey(pointerData.pointerId) == true;
        }

        protected override void Awake()
        {
            // Required to to be able to have its own area for touch detection.
            var image = gameObject.GetOrAddComponent<UnityEngine.UI.Image>();
            image.color = new Color(0f, 0f, 0f, 0f);

            var eventTrigger = GetComponent<EventTrigger>();
            // Drag entries are added only when this component creates the EventTrigger itself. An
            // EventTrigger already on the object is left as it is.
            if (eventTrigger == null)
            {
                eventTrigger = gameObject.AddComponent<EventTrigger>();

                // OnDrag conflicts with the OnDrag of the UI.Image.
                AddEventTriggerEntry(eventTrigger, EventTriggerType.BeginDrag, OnBeginDrag);
                AddEventTriggerEntry(eventTrigger, EventTriggerType.Drag, OnDrag);
                AddEventTriggerEntry(eventTrigger, EventTriggerType.EndDrag, OnEndDrag);
            }

            base.Awake();
        }

        private static void AddEventTriggerEntry(EventTrigger eventTrigger, EventTriggerType eventId, UnityEngine.Events.UnityAction<BaseEventData> listener)
        {
            var eventEntry = new EventTrigger.Entry();
            eventEntry.callback.AddListener(listener);
            eventEntry.eventID = eventId;
            eventTrigger.triggers.Add(eventEntry);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Clearing the flag lets a new touch that reuses a pointer ID be checked for a swipe
            // again.
            hasSwiped[eventData.pointerId] = false;
            UpdatePointerData(eventData);
        }

        private void UpdatePointerData(PointerEventData eventData)
        {
            // Only the first sighting of a pointer ID registers it and raises touch-down. Later
            // calls from OnDrag, or a drag begin that follows a pointer down, do nothing.
            if (!touches.ContainsKey(eventData.pointerId))
            {
                touches[eventData.pointerId] = eventData;
                onTouchDownEvent.Dispatch(eventData);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Touch-up fires only for tracked touches, so a drag end that follows a pointer up for
            // the same ID does not raise it twice.
            if (touches.ContainsKey(eventData.pointerId))
            {
                DispatchOnTouchUpEvent(eventData);
                touches.Remove(eventData.pointerId);
            }

            hasSwiped[eventData.pointerId] = false;
        }

        private void DispatchOnTouchUpEvent(PointerEventData eventData)
        {
            if (OnTouchUpEvent != null)
            {
                OnTouchUpEvent(eventData);
            }
        }

        public void OnBeginDrag(BaseEventData baseEventData)
        {
            this.OnPointerDown(baseEventData as PointerEventData);
        }

        public void OnDrag(BaseEventData baseEventData)
        {
            var eventData = baseEventData as PointerEventData;
            this.UpdatePointerData(eventData);

            this.DispatchOnDragEvent(eventData);

            // The swipe check runs once per touch. The first drag event sets the flag, and later
            // events return here after raising the drag event. The lookup relies on OnBeginDrag
            // having created the entry through OnPointerDown.
            if (hasSwiped[eventData.pointerId])
            {
                return;
            }

            hasSwiped[eventData.pointerId] = true;

            var pixelSpeed = eventData.delta;
            // Converted to pixel speed per seconds.
            var screenSpeed = pixelSpeed / Time.fixedDeltaTime;
            // Example: a delta of 10 px with a fixed timestep of 0.02 s gives 500 px/s. At 250 dpi
            // that is 2 in/s, which does not exceed the default threshold of 2, so no swipe fires.
            var inchSpeed = screenSpeed / Screen.dpi;

            if (OnSwipeLeftRightEvent != null)
            {
                // A speed beyond the threshold in either direction fires. A positive speed means
                // Right; otherwise the speed is below minus the threshold and means Left. The
                // vertical check below is independent, so one drag can raise both swipe events.
                if (Mathf.Abs(inchSpeed.x) > swipeThreshold)
                {
                    if (inchSpeed.x > swipeThreshold)
                    {
                        OnSwipeLeftRightEvent(eventData, SwipeDirection.Right);
                    }
                    else
                    {
                        OnSwipeLeftRightEvent(eventData, SwipeDirection.Left);
                    }
                }
            }

            if (OnSwipeUpDownEvent != null)
            {
                if (Mathf.Abs(inchSpeed.y) > swipeThreshold)
                {
                    if (inchSpeed.y > swipeThreshold)
                    {
                        OnSwipeUpDownEvent(eventData, SwipeDirection.Up);
                    }
                    else
                    {
                        OnSwipeUpDownEvent(eventData, SwipeDirection.Down);
                    }
                }
            }
        }

        private void DispatchOnDragEvent(PointerEventData eventData)
        {
            if (OnDragEvent != null)
            {
                OnDragEvent(eventData);
            }
        }

        public void OnEndDrag(BaseEventData baseEventData)
        {
            this.OnPointerUp(baseEventData as PointerEventData);
        }
    }
}
