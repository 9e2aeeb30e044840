using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Splines
{
    /// <summary>
    /// A path through points given in local space, walked in straight lines from point to point.
    /// Places on it are asked for by fraction of its length (F) or by distance along it (D).
    /// </summary>
    public class Spline : MonoBehaviour
    {
        [SerializeField] private List<Vector3> points = new List<Vector3>();

        private float Length
        {
            get
            {
                float length = 0f;
                for (int i = 1; i < points.Count; i++)
                {
                    length += Vector3.Distance(points[i - 1], points[i]);
                }
                return length;
            }
        }

        /// <summary>
        /// The distance along the spline at this fraction of its length.
        /// </summary>
        public float GetDistance(float fraction)
        {
            return fraction * Length;
        }

        public SplinePoint GetFPoint(float fraction)
        {
            return GetDPoint(GetDistance(fraction));
        }

        /// <summary>
        /// The point at this distance from the start; distances beyond the ends give the end
        /// points.
        /// </summary>
        public SplinePoint GetDPoint(float distance)
        {
            if (points.Count == 0)
            {
                return new SplinePoint(Vector3.zero);
            }

            for (int i = 1; i < points.Count; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                if (distance <= segment)
                {
                    float t = segment > 0f ? Mathf.Max(0f, distance) / segment : 0f;
                    return new SplinePoint(Vector3.Lerp(points[i - 1], points[i], t));
                }
                distance -= segment;
            }

            return new SplinePoint(points[points.Count - 1]);
        }
    }
}
