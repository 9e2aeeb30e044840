using System.Collections;
using Pelsara.MTF.Animations;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.TamagotchiVisuals
{
    /// <summary>
    /// Walks its object to a point at a steady speed, turned the way it walks, with the pet's
    /// walking animation on while it moves. The owner calls UpdateWalking each frame, unless the
    /// controller updates itself.
    /// </summary>
    public class WalkingController : MonoBehaviour
    {
        [SerializeField] private float speed = 1f;
        [SerializeField] private float stopDistance = 0.05f;
        [SerializeField] private bool updateSelf;

        private TamagotchiBehaviour tamagotchiBehaviour;
        private Vector3 target;
        private bool autoTurn;
        private Vector3 turnTarget;
        private bool isMoving;

        public bool IsMoving
        {
            get { return isMoving; }
        }

        public float StopDistance
        {
            get { return stopDistance; }
        }

        /// <summary>
        /// The pet model below this object, looked up again after ResetBehaviour.
        /// </summary>
        private TamagotchiBehaviour TamagotchiBehaviour
        {
            get
            {
                if (tamagotchiBehaviour == null)
                {
                    tamagotchiBehaviour = GetComponentInChildren<TamagotchiBehaviour>();
                }
                return tamagotchiBehaviour;
            }
        }

        public void SetStopDistance(float stopDistance)
        {
            this.stopDistance = stopDistance;
        }

        public void SetUpdateSelf(bool updateSelf)
        {
            this.updateSelf = updateSelf;
        }

        /// <summary>
        /// With autoTurn the pet turns to face turnTarget once it arrives.
        /// </summary>
        public void WalkTo(Vector3 position, bool autoTurn = false, Vector3 turnTarget = default(Vector3))
        {
            target = position;
            this.autoTurn = autoTurn;
            this.turnTarget = turnTarget;
            SetMoving(true);
        }

        /// <summary>
        /// Puts the object at the position at once; with stop it also stops walking.
        /// </summary>
        public void Warp(Vector3 position, bool stop)
        {
            transform.position = position;
            if (stop)
            {
                Stop();
            }
        }

        public void Stop()
        {
            SetMoving(false);
        }

        /// <summary>
        /// Stops and no longer updates itself, until SetUpdateSelf turns that on again.
        /// </summary>
        public void Disable()
        {
            Stop();
            updateSelf = false;
        }

        /// <summary>
        /// Forgets the pet model (it was replaced) and stops.
        /// </summary>
        public void ResetBehaviour()
        {
            tamagotchiBehaviour = null;
            Stop();
        }

        public IEnumerator WaitForWalkingCompleteEnumerator()
        {
            while (isMoving)
            {
                yield return null;
            }
        }

        private void Update()
        {
            if (updateSelf)
            {
                UpdateWalking();
            }
        }

        public void UpdateWalking()
        {
            if (!isMoving)
            {
                return;
            }

            Vector3 toTarget = target - transform.position;
            if (toTarget.magnitude <= stopDistance)
            {
                Stop();
                if (autoTurn)
                {
                    Face(turnTarget - transform.position);
                }
                return;
            }

            Face(toTarget);
            transform.position += toTarget.normalized * Mathf.Min(speed * Time.deltaTime, toTarget.magnitude);
        }

        private void Face(Vector3 direction)
        {
            direction.y = 0;
            if (direction.sqrMagnitude > 0f)
            {
                transform.rotation = Quaternion.LookRotation(direction);
            }
        }

        private void SetMoving(bool isMoving)
        {
            this.isMoving = isMoving;
            if (TamagotchiBehaviour != null && TamagotchiBehaviour.Animator != null)
            {
                TamagotchiBehaviour.Animator.SetValue(TamagotchiAnimatorParameters.Walking, isMoving);
            }
        }
    }
}
