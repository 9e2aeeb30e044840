using System;
using Pelsara.MTF.UI.Touch;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Camera.Interaction
{
    /// <summary>
    /// Turns drags on its drag surface (a full-screen DragController) into camera movement on the
    /// current interaction receiver: dragging along dragDirection moves the camera the other way, as
    /// if the world were pulled by the finger; on release the receiver coasts on at the last speed.
    /// While the surface is disabled its drags move nothing.
    /// </summary>
    public class DragCameraController : MonoBehaviour
    {
        [SerializeField]
        private DragController dragController;

        /// <summary>
        /// The screen direction whose drags move the camera forward along its receiver.
        /// </summary>
        [SerializeField]
        private Vector2 dragDirection = Vector2.right;

        /// <summary>
        /// Distance the camera moves for a drag across the whole screen width.
        /// </summary>
        [SerializeField]
        private float distancePerScreenWidth = 10f;

        private static int activeCount;

        private ICameraInteractionReceiver receiver;

        private float movementSpeed;

        public event Action OnDragEvent;

        /// <summary>
        /// True while some drag camera controller is enabled, i.e. the player may scroll the camera.
        /// </summary>
        public static bool IsActive => activeCount > 0;

        public void SetAndUpdateCameraInteractionReceiver(ICameraInteractionReceiver receiver)
        {
            this.receiver = receiver;
            movementSpeed = 0f;
            if (receiver != null)
            {
                receiver.UpdateCamera();
            }
        }

        private void Awake()
        {
            dragController.OnDragBeginEvent += OnBeginDrag;
            dragController.OnDragEvent += OnDrag;
            dragController.OnDragEndEvent += OnEndDrag;
        }

        private void OnEnable()
        {
            activeCount++;
        }

        private void OnDisable()
        {
            activeCount--;
            // A drag cut off by disabling ends without coasting.
            if (receiver != null)
            {
                receiver.StopManualMovement(0f);
            }
            movementSpeed = 0f;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            movementSpeed = 0f;
            if (receiver != null)
            {
                receiver.SetMovementSpeed(0f);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (receiver == null || !enabled)
            {
                return;
            }

            Vector2 direction = dragDirection.normalized;
            float along = eventData.delta.x * direction.x + eventData.delta.y * direction.y;
            float distance = -along / Screen.width * distancePerScreenWidth;
            movementSpeed = Time.deltaTime > 0f ? distance / Time.deltaTime : 0f;
            receiver.SetMovementSpeed(movementSpeed);
            receiver.UpdateCamera();

            if (OnDragEvent != null)
            {
                OnDragEvent();
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (receiver != null)
            {
                receiver.StopManualMovement(movementSpeed);
            }
        }
    }
}
