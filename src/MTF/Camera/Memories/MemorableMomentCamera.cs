using Pelsara.MTF.Camera.Interaction;
using UnityEngine;

namespace Pelsara.MTF.Camera.Memories
{
    /// <summary>
    /// The camera position for photographing a memorable moment. Dragging turns the view left and
    /// right around its own position, up to maxYaw degrees either way.
    /// </summary>
    public class MemorableMomentCamera : CameraPositionComponentBase, ICameraInteractionReceiver, IRotatableCameraPosition
    {
        [SerializeField]
        private float maxYaw = 20f;

        /// <summary>
        /// Degrees turned per unit of drag movement.
        /// </summary>
        [SerializeField]
        private float degreesPerUnit = 5f;

        private float yaw;

        private float movementSpeed;

        public override Quaternion Rotation => transform.rotation * Quaternion.Euler(0f, yaw, 0f);

        public override void OnActivated()
        {
            yaw = 0f;
            movementSpeed = 0f;
        }

        public void SetRotation(Vector3 rotation)
        {
            yaw = Mathf.Clamp(rotation.y, -maxYaw, maxYaw);
        }

        public void UpdateCamera()
        {
            SetRotation(new Vector3(0f, yaw + movementSpeed * degreesPerUnit * Time.deltaTime, 0f));
        }

        public void SetMovementSpeed(float movementSpeed)
        {
            this.movementSpeed = movementSpeed;
        }

        public void StopManualMovement(float movementSpeed)
        {
            this.movementSpeed = 0f;
        }
    }
}
