namespace Pelsara.MTF.Visuals
{
    /// <summary>
    /// Switch for the pet's ambient effects, turned off while an activity such as the toilet or
    /// sleeping has the pet's attention. Disabling counts, so the effects come back only when
    /// every activity that turned them off has turned them on again.
    /// </summary>
    public static class VisualEffectsSpawner
    {
        private static int disableCount;

        public static bool AreVisualEffectsEnabled
        {
            get { return disableCount == 0; }
        }

        public static void DisableVisualEffects()
        {
            disableCount++;
        }

        public static void EnableVisualEffects()
        {
            if (disableCount > 0)
            {
                disableCount--;
            }
        }
    }
}
