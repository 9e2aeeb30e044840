using UnityEngine;

namespace Pelsara.MTF.Camera
{
    /// <summary>
    /// Keeps a camera's view the same across screen aspects. FieldOfView is the vertical field of view
    /// at the reference aspect; FixateFieldOfViewLerp 0 keeps the horizontal field of view of that
    /// aspect on every screen, 1 keeps the vertical one, values between blend the two.
    /// </summary>
    [RequireComponent(typeof(UnityEngine.Camera))]
    public class AspectCamera : MonoBehaviour
    {
        [SerializeField]
        private float fieldOfView = 60f;

        [SerializeField]
        private float fixateFieldOfViewLerp = 1f;

        /// <summary>
        /// Width over height of the screen the positions were made for (portrait phone).
        /// </summary>
        [SerializeField]
        private float referenceAspect = 9f / 16f;

        private UnityEngine.Camera cachedCamera;

        public UnityEngine.Camera Camera
        {
            get
            {
                if (cachedCamera == null)
                {
                    cachedCamera = GetComponent<UnityEngine.Camera>();
                }
                return cachedCamera;
            }
        }

        public float FieldOfView
        {
            get { return fieldOfView; }
            set { fieldOfView = value; UpdateAspectRatioFoV(); }
        }

        public float FixateFieldOfViewLerp
        {
            get { return fixateFieldOfViewLerp; }
            set { fixateFieldOfViewLerp = value; UpdateAspectRatioFoV(); }
        }

        private void OnEnable()
        {
            Camera.enabled = true;
            UpdateAspectRatioFoV();
        }

        private void OnDisable()
        {
            Camera.enabled = false;
        }

        private void LateUpdate()
        {
            UpdateAspectRatioFoV();
        }

        /// <summary>
        /// Sets the camera's vertical field of view for the current screen aspect.
        /// </summary>
        public void UpdateAspectRatioFoV()
        {
            float halfTan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float horizontalFixed = 2f * Mathf.Atan(halfTan * referenceAspect / Camera.aspect) * Mathf.Rad2Deg;
            Camera.fieldOfView = Mathf.Lerp(horizontalFixed, fieldOfView, fixateFieldOfViewLerp);
        }
    }
}
