using Pelsara.Activities.Eating;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities.Eating;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Touch;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Activities.Eating
{
    /// <summary>
    /// The kitchen: lays out a plate for every owned food when it shows, turns the plate carousel
    /// on a sideways swipe over its touch surface, and hands a drag that starts on a food to that
    /// food, which is then eaten when dropped on the pet.
    /// </summary>
    public class EatingWindow : MonoBehaviour, IOnWindowShow, IOnWindowHide
    {
        [SerializeField]
        private TouchController touchController;

        private Draggable heldFood;
        private bool isDraggingFood;

        /// <summary>
        /// Runs before the plate overlays (PlateGUIs, below this object) read the plates.
        /// </summary>
        void IOnWindowShow.OnWindowShow()
        {
            SingletonBehaviour<EatingArea>.Instance.UpdatePlates();

            touchController.OnSwipeLeftRightEvent += OnSwipeLeftRight;
            touchController.OnTouchDownEvent += OnTouchDown;
            touchController.OnDragEvent += OnDrag;
            touchController.OnTouchUpEvent += OnTouchUp;
        }

        void IOnWindowHide.OnWindowHide()
        {
            touchController.OnSwipeLeftRightEvent -= OnSwipeLeftRight;
            touchController.OnTouchDownEvent -= OnTouchDown;
            touchController.OnDragEvent -= OnDrag;
            touchController.OnTouchUpEvent -= OnTouchUp;

            heldFood = null;
            isDraggingFood = false;
        }

        /// <summary>
        /// A swipe to the left brings the plate on the right to the middle; a swipe that started on
        /// a food moves the food instead.
        /// </summary>
        private void OnSwipeLeftRight(PointerEventData eventData, SwipeDirection direction)
        {
            if (heldFood != null)
            {
                return;
            }

            if (direction == SwipeDirection.Left)
            {
                SingletonBehaviour<EatingArea>.Instance.GoToPreviousPlate();
            }
            else
            {
                SingletonBehaviour<EatingArea>.Instance.GoToNextPlate();
            }
        }

        private void OnTouchDown(PointerEventData eventData)
        {
            heldFood = FindFood(eventData.pressPosition);
            isDraggingFood = false;
        }

        private void OnDrag(PointerEventData eventData)
        {
            if (heldFood == null)
            {
                return;
            }

            if (!isDraggingFood)
            {
                isDraggingFood = true;
                ExecuteEvents.Execute(heldFood.gameObject, ToFood(eventData), ExecuteEvents.beginDragHandler);
            }

            ExecuteEvents.Execute(heldFood.gameObject, ToFood(eventData), ExecuteEvents.dragHandler);
        }

        private void OnTouchUp(PointerEventData eventData)
        {
            if (heldFood != null && isDraggingFood)
            {
                ExecuteEvents.Execute(heldFood.gameObject, ToFood(eventData), ExecuteEvents.endDragHandler);
            }

            heldFood = null;
            isDraggingFood = false;
        }

        /// <summary>
        /// The food under the screen point, seen from the game camera.
        /// </summary>
        private static Draggable FindFood(Vector2 screenPosition)
        {
            Ray ray = Services.CameraController.CurrentCamera.ScreenPointToRay(screenPosition);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            for (int i = 0; i < hits.Length; i++)
            {
                Draggable food = hits[i].collider.GetComponentInParent<Draggable>();
                if (food != null)
                {
                    return food;
                }
            }

            return null;
        }

        /// <summary>
        /// The food places itself by rays from the camera that saw the press, which for this
        /// surface is the UI camera; it is given the game camera instead.
        /// </summary>
        private static PointerEventData ToFood(PointerEventData eventData)
        {
            return new PointerEventData(EventSystem.current)
            {
                pointerId = eventData.pointerId,
                position = eventData.position,
                pressPosition = eventData.pressPosition,
                delta = eventData.delta,
                pressEventCamera = Services.CameraController.CurrentCamera
            };
        }
    }
}
