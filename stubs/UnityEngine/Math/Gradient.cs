// Stand-in for UnityEngine.Gradient (colour and alpha keys blended linearly; white when unset, as Unity's default).
using System;

namespace UnityEngine
{
    [Serializable]
    public class Gradient
    {
        /// <summary>
        /// These are public arrays, so changing an element changes the gradient; Unity's colorKeys
        /// and alphaKeys properties hand out and take copies, so there the array must be assigned
        /// back.
        /// </summary>
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            if (colorKeys.Length > 0)
            {
                int i = Span(colorKeys.Length, k => colorKeys[k].time, time, out float t);
                c = Color.LerpUnclamped(colorKeys[i].color, colorKeys[Math.Min(i + 1, colorKeys.Length - 1)].color, t);
            }
            if (alphaKeys.Length > 0)
            {
                int i = Span(alphaKeys.Length, k => alphaKeys[k].time, time, out float t);
                c.a = Mathf.LerpUnclamped(alphaKeys[i].alpha, alphaKeys[Math.Min(i + 1, alphaKeys.Length - 1)].alpha, t);
            }
            else
            {
                c.a = 1f;
            }
            return c;
        }

        // Index of the key at or before time (keys sorted by time) and the fraction towards the next one.
        private static int Span(int count, Func<int, float> timeOf, float time, out float t)
        {
            t = 0f;
            if (time <= timeOf(0))
            {
                return 0;
            }
            for (int i = 0; i < count - 1; i++)
            {
                float t0 = timeOf(i), t1 = timeOf(i + 1);
                if (time <= t1)
                {
                    t = t1 > t0 ? (time - t0) / (t1 - t0) : 1f;
                    return i;
                }
            }
            return count - 1;
        }
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }
}
