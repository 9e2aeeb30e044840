using UnityEngine;

namespace Pelsara.MTF.Camera
{
    /// <summary>
    /// A camera position placed in a scene: the object's transform gives where the camera stands and
    /// looks, the fields give its lens.
    /// </summary>
    public abstract class CameraPositionComponentBase : MonoBehaviour, ICameraPosition
    {
        [SerializeField]
        private float fieldOfView = 60f;

        [SerializeField]
        private float fixateFieldOfViewLerp = 1f;

        [SerializeField]
        private float nearPlane = 0.3f;

        [SerializeField]
        private float farPlane = 1000f;

        public virtual float FixateFieldOfViewLerp => fixateFieldOfViewLerp;

        public virtual float FieldOfView => fieldOfView;

        public virtual Vector3 Position => transform.position;

        public virtual Quaternion Rotation => transform.rotation;

        public float NearPlane => nearPlane;

        public float FarPlane => farPlane;

        public virtual void OnActivated()
        {
        }
    }
}
