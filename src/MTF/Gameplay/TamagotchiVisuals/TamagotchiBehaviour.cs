using Pelsara.MTF.Animations;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.TamagotchiVisuals
{
    /// <summary>
    /// Sits on a pet model: its animator, its collider, where its mouth is, where it looks and
    /// whether it may make sounds.
    /// </summary>
    public class TamagotchiBehaviour : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        [SerializeField] private Collider tamagotchiCollider;
        [SerializeField] private Transform mouthTransform;

        private bool allowAudio = true;
        private Transform focusTransform;
        private Vector3 focusPosition;
        private TrackingOptions trackingOptions;
        private bool isFocusing;

        public Animator Animator
        {
            get { return animator; }
        }

        public Collider Collider
        {
            get { return tamagotchiCollider; }
        }

        public Transform MouthTransform
        {
            get { return mouthTransform; }
        }

        public bool AllowAudio
        {
            get { return allowAudio; }
        }

        public bool IsFocusing
        {
            get { return isFocusing; }
        }

        /// <summary>
        /// Where the pet looks; a followed transform is read each time.
        /// </summary>
        public Vector3 FocusPosition
        {
            get { return focusTransform != null ? focusTransform.position : focusPosition; }
        }

        public TrackingOptions TrackingOptions
        {
            get { return trackingOptions; }
        }

        public void SetAllowAudio(bool allowAudio)
        {
            this.allowAudio = allowAudio;
        }

        public void FocusEyes(Vector3 position, TrackingOptions trackingOptions)
        {
            focusTransform = null;
            focusPosition = position;
            this.trackingOptions = trackingOptions;
            isFocusing = true;
        }

        /// <summary>
        /// Keeps looking at the transform while it moves.
        /// </summary>
        public void FocusEyes(Transform target, TrackingOptions trackingOptions)
        {
            FocusEyes(target.position, trackingOptions);
            focusTransform = target;
        }

        public void FocusEyesOnCamera()
        {
            FocusEyes(UnityEngine.Camera.main.transform, TrackingOptions.UseEyes | TrackingOptions.UseHead);
        }

        public void ResetEyes()
        {
            focusTransform = null;
            isFocusing = false;
        }

        /// <summary>
        /// Back to the idle state with every parameter at its default.
        /// </summary>
        public void ResetAnimator()
        {
            animator.Rebind();
            animator.Play(TamagotchiAnimatorStates.Idle.StateName, 0, 0f);
        }
    }
}
