/*
 * Contract for a camera pose with field of view and clipping planes.
 */
using UnityEngine;

namespace Pelsara.MTF.Camera
{
    public interface ICameraPosition
    {
        /// <summary>
        /// Lerp factor that blends the fixed field-of-view axis.
        /// </summary>
        float FixateFieldOfViewLerp { get; }
        float FieldOfView { get; }

        Vector3 Position { get; }
        Quaternion Rotation { get; }

        float NearPlane { get; }
        float FarPlane { get; }

        /// <summary>
        /// Called when this position becomes the active camera target.
        /// </summary>
        void OnActivated();
    }
}
