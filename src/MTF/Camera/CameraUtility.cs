using UnityEngine;

namespace Pelsara.MTF.Camera
{
    public static class CameraUtility
    {
        /// <summary>
        /// The squared distance from point to the ray that starts at origin and runs along direction
        /// (a unit vector); points behind the origin measure to the origin.
        /// </summary>
        public static float GetProjectedDistanceSqr(Vector3 origin, Vector3 direction, Vector3 point)
        {
            float along = Mathf.Max(0f, Vector3.Dot(point - origin, direction));
            return (origin + direction * along - point).sqrMagnitude;
        }
    }
}
