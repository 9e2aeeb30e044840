/*
 * Lets a float be clamped to the range 0 to 1 with extension syntax.
 */
using UnityEngine;

namespace Pelsara.Framework.UnityExtensions
{
    public static class FloatExtensions
    {
        public static float Clamp01(this float value)
        {
            return Mathf.Clamp01(value);
        }
    }
}
