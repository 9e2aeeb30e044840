using System;
using System.Collections;
using Pelsara.Framework.Services;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay.Locations.Camera;
using UnityEngine;

namespace Pelsara.MTF.Camera
{
    /// <summary>
    /// Owns the game camera and puts it on camera positions, at once or moving there over time. A
    /// position that moves by itself (a scrolled group) is followed. Another camera can take over the
    /// view for a while (SetOverrideCamera).
    /// </summary>
    [ServiceInterface]
    public class CameraController : SingletonBehaviour<CameraController>
    {
        [SerializeField]
        private AspectCamera aspectCamera = null;

        [SerializeField]
        private float interpolateDuration = 1f;

        /// <summary>
        /// Moves between the spots of one room, shorter than a free interpolation.
        /// </summary>
        [SerializeField]
        private float roomDuration = 0.5f;

        [SerializeField]
        private AnimationCurve movementCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

        private ICameraPosition currentPosition;

        private Vector3 appliedPosition;

        private Quaternion appliedRotation;

        private ICameraMovement movement;

        private Coroutine movementRoutine;

        private AspectCamera overrideCamera;

        public AspectCamera AspectCamera => aspectCamera;

        /// <summary>
        /// The camera that shows the game now: the override camera while one is set.
        /// </summary>
        public UnityEngine.Camera CurrentCamera => overrideCamera != null ? overrideCamera.Camera : aspectCamera.Camera;

        public void SetCameraPosition(ICameraPosition position)
        {
            StopMovement();
            currentPosition = position;
            Apply(position.Position, position.Rotation, position);
            position.OnActivated();
        }

        public void MoveToCameraPosition(ICameraPosition position, CameraMovementType movementType, Action onComplete = null)
        {
            if (movementType == CameraMovementType.Instant)
            {
                SetCameraPosition(position);
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            StopMovement();
            currentPosition = position;
            float duration = movementType == CameraMovementType.Room ? roomDuration : interpolateDuration;
            movement = new InterpolateMovement(this, position, duration, movementCurve);
            movementRoutine = StartCoroutine(MoveEnumerator(position, onComplete));
        }

        /// <summary>
        /// Puts the camera at once on the camera position of a location.
        /// </summary>
        public void SetCameraLocation(CameraID cameraID)
        {
            SetCameraPosition(cameraID.CameraPosition);
        }

        /// <summary>
        /// Moves the camera to the camera position of a location and ends when it is there.
        /// </summary>
        public IEnumerator MoveToCameraIDEnumerator(CameraID cameraID, CameraMovementType movementType)
        {
            bool arrived = false;
            MoveToCameraPosition(cameraID.CameraPosition, movementType, () => arrived = true);
            while (!arrived)
            {
                yield return null;
            }
        }

        public void SetOverrideCamera(AspectCamera camera)
        {
            overrideCamera = camera;
            overrideCamera.enabled = true;
            aspectCamera.enabled = false;
        }

        public void DisableCameraOverride()
        {
            if (overrideCamera != null)
            {
                overrideCamera.enabled = false;
                overrideCamera = null;
            }
            aspectCamera.enabled = true;
        }

        private IEnumerator MoveEnumerator(ICameraPosition position, Action onComplete)
        {
            for (float time = 0f; time < movement.Duration; time += Time.deltaTime)
            {
                movement.Update(movement.AnimationCurve.Evaluate(time / movement.Duration));
                yield return null;
            }
            movement.Update(1f);

            movement = null;
            movementRoutine = null;
            position.OnActivated();
            if (onComplete != null)
            {
                onComplete();
            }
        }

        private void StopMovement()
        {
            if (movementRoutine != null)
            {
                StopCoroutine(movementRoutine);
            }
            movement = null;
            movementRoutine = null;
        }

        /// <summary>
        /// Follows the current position when it has moved since it was applied; a position that
        /// stays put leaves the camera free (a timeline may animate it).
        /// </summary>
        private void LateUpdate()
        {
            if (movement != null || currentPosition == null)
            {
                return;
            }

            if (currentPosition.Position != appliedPosition || currentPosition.Rotation != appliedRotation)
            {
                Apply(currentPosition.Position, currentPosition.Rotation, currentPosition);
            }
        }

        private void Apply(Vector3 position, Quaternion rotation, ICameraPosition lens)
        {
            aspectCamera.transform.position = position;
            aspectCamera.transform.rotation = rotation;
            aspectCamera.FieldOfView = lens.FieldOfView;
            aspectCamera.FixateFieldOfViewLerp = lens.FixateFieldOfViewLerp;
            aspectCamera.Camera.nearClipPlane = lens.NearPlane;
            aspectCamera.Camera.farClipPlane = lens.FarPlane;
            appliedPosition = lens.Position;
            appliedRotation = lens.Rotation;
        }

        /// <summary>
        /// Moves from where the camera stands to the target, which may itself move meanwhile.
        /// </summary>
        private class InterpolateMovement : ICameraMovement
        {
            private readonly CameraController controller;
            private readonly ICameraPosition target;
            private readonly Vector3 startPosition;
            private readonly Quaternion startRotation;
            private readonly float startFieldOfView;

            public InterpolateMovement(CameraController controller, ICameraPosition target, float duration, AnimationCurve curve)
            {
                this.controller = controller;
                this.target = target;
                Duration = duration;
                AnimationCurve = curve;
                startPosition = controller.aspectCamera.transform.position;
                startRotation = controller.aspectCamera.transform.rotation;
                startFieldOfView = controller.aspectCamera.FieldOfView;
            }

            public float Duration { get; }

            public AnimationCurve AnimationCurve { get; }

            public bool WaitForCompletion => true;

            public void Update(float progression)
            {
                controller.Apply(Vector3.LerpUnclamped(startPosition, target.Position, progression), Quaternion.SlerpUnclamped(startRotation, target.Rotation, progression), target);
                controller.aspectCamera.FieldOfView = Mathf.LerpUnclamped(startFieldOfView, target.FieldOfView, progression);
            }
        }
    }
}
