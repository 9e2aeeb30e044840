using UnityEngine;

namespace Pelsara.Splines
{
    /// <summary>
    /// A point on a spline, in the spline's local space.
    /// </summary>
    public struct SplinePoint
    {
        public Vector3 position;

        public SplinePoint(Vector3 position)
        {
            this.position = position;
        }
    }
}
