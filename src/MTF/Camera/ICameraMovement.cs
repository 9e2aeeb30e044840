/*
 * Contract for a timed camera movement stepped along a curve.
 */
using UnityEngine;

namespace Pelsara.MTF.Camera
{
    public interface ICameraMovement
    {
        float Duration { get; }
        AnimationCurve AnimationCurve { get; }

        bool WaitForCompletion { get; }
        /// <summary>
        /// Driven with a progression value over Duration.
        /// </summary>
        void Update(float progression);
    }
}
