using System.Collections;
using System.Collections.Generic;
using Pelsara.MTF.Camera.Interaction;
using UnityEngine;

namespace Pelsara.MTF.Camera
{
    /// <summary>
    /// A row of camera positions that the player scrolls along. The group's position slides on the
    /// line through its positions, in list order, and takes rotation and lens from the two positions
    /// it lies between. After a drag it coasts on and slows down.
    /// </summary>
    public class CameraPositionGroup : CameraPositionComponentBase, ICameraInteractionReceiver
    {
        [SerializeField]
        private List<CameraPositionComponentBase> positions = new List<CameraPositionComponentBase>();

        /// <summary>
        /// Units per second that the coasting speed loses each second.
        /// </summary>
        [SerializeField]
        private float deceleration = 20f;

        // Distance along the line from the first position.
        private float distance;

        private float movementSpeed;

        private bool isManualMovement;

        public override Vector3 Position
        {
            get
            {
                int i;
                float t;
                if (!Locate(out i, out t))
                {
                    return transform.position;
                }
                return Vector3.Lerp(positions[i].Position, positions[i + 1].Position, t);
            }
        }

        public override Quaternion Rotation
        {
            get
            {
                int i;
                float t;
                if (!Locate(out i, out t))
                {
                    return positions.Count == 1 ? positions[0].Rotation : transform.rotation;
                }
                return Quaternion.Slerp(positions[i].Rotation, positions[i + 1].Rotation, t);
            }
        }

        public override float FieldOfView
        {
            get
            {
                int i;
                float t;
                if (!Locate(out i, out t))
                {
                    return positions.Count == 1 ? positions[0].FieldOfView : base.FieldOfView;
                }
                return Mathf.Lerp(positions[i].FieldOfView, positions[i + 1].FieldOfView, t);
            }
        }

        private float Length
        {
            get
            {
                float length = 0f;
                for (int i = 1; i < positions.Count; i++)
                {
                    length += Vector3.Distance(positions[i - 1].Position, positions[i].Position);
                }
                return length;
            }
        }

        /// <summary>
        /// True when the group stands on one of its positions rather than between two.
        /// </summary>
        public bool IsOnDefinedCameraPosition()
        {
            Vector3 position = Position;
            for (int i = 0; i < positions.Count; i++)
            {
                if ((positions[i].Position - position).sqrMagnitude < 0.0001f)
                {
                    return true;
                }
            }
            return positions.Count == 0;
        }

        /// <summary>
        /// Puts the group at the point of its line nearest to position.
        /// </summary>
        public void SetCameraPosition(Vector3 position)
        {
            movementSpeed = 0f;
            distance = NearestDistance(position);
        }

        /// <summary>
        /// Slides the group to the point of its line nearest to target over duration seconds.
        /// </summary>
        public IEnumerator MoveToTargetPositionEnumerator(Vector3 target, float duration)
        {
            movementSpeed = 0f;
            float from = distance;
            float to = NearestDistance(target);
            for (float time = 0f; time < duration; time += Time.deltaTime)
            {
                float t = time / duration;
                distance = Mathf.Lerp(from, to, t * t * (3f - 2f * t));
                yield return null;
            }
            distance = to;
        }

        public void UpdateCamera()
        {
            distance = Mathf.Clamp(distance + movementSpeed * Time.deltaTime, 0f, Length);
        }

        public void SetMovementSpeed(float movementSpeed)
        {
            isManualMovement = true;
            this.movementSpeed = movementSpeed;
        }

        public void StopManualMovement(float movementSpeed)
        {
            isManualMovement = false;
            this.movementSpeed = movementSpeed;
        }

        private void Update()
        {
            if (isManualMovement || movementSpeed == 0f)
            {
                return;
            }

            float slowdown = deceleration * Time.deltaTime;
            movementSpeed = Mathf.Abs(movementSpeed) <= slowdown ? 0f : movementSpeed - (movementSpeed > 0f ? slowdown : -slowdown);
            UpdateCamera();
        }

        /// <summary>
        /// The segment (from positions[index] to positions[index + 1]) that the group is on, and how far
        /// along it. False when there are fewer than two positions.
        /// </summary>
        private bool Locate(out int index, out float t)
        {
            index = 0;
            t = 0f;
            if (positions.Count < 2)
            {
                return false;
            }

            float left = distance;
            for (; index < positions.Count - 2; index++)
            {
                float segment = Vector3.Distance(positions[index].Position, positions[index + 1].Position);
                if (left <= segment)
                {
                    break;
                }
                left -= segment;
            }

            float length = Vector3.Distance(positions[index].Position, positions[index + 1].Position);
            t = length > 0f ? Mathf.Clamp01(left / length) : 0f;
            return true;
        }

        private float NearestDistance(Vector3 position)
        {
            float best = 0f;
            float bestSqr = float.MaxValue;
            float start = 0f;
            for (int i = 1; i < positions.Count; i++)
            {
                Vector3 a = positions[i - 1].Position;
                Vector3 segment = positions[i].Position - a;
                float length = segment.magnitude;
                float along = length > 0f ? Mathf.Clamp(Vector3.Dot(position - a, segment / length), 0f, length) : 0f;
                float sqr = (a + segment * (length > 0f ? along / length : 0f) - position).sqrMagnitude;
                if (sqr < bestSqr)
                {
                    bestSqr = sqr;
                    best = start + along;
                }
                start += length;
            }
            return best;
        }
    }
}
