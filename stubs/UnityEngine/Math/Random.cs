// Stand-in for UnityEngine.Random (engine random numbers, backed by System.Random).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random();

        public static void InitState(int seed)
        {
            rng = new System.Random(seed);
        }

        // Float range: both ends included.
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);

        // Int range: max excluded; equal ends give min.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive)
            {
                return minInclusive;
            }
            return maxExclusive > minInclusive
                ? rng.Next(minInclusive, maxExclusive)
                : maxExclusive + 1 + rng.Next(minInclusive - maxExclusive);
        }

        public static float value => (float)rng.NextDouble();
    }
}
