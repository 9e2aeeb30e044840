/*
 * Receiver of camera interaction: update, movement speed, stop manual movement.
 */
using UnityEngine;

namespace Pelsara.MTF.Camera.Interaction
{
    public interface ICameraInteractionReceiver
    {
        void UpdateCamera();
        void SetMovementSpeed(float movementSpeed);
        /// <summary>
        /// Takes a speed even when stopping manual movement.
        /// </summary>
        void StopManualMovement(float movementSpeed);
    }
}
