/*
 * Category name strings for grouping tweak panel entries.
 */
using UnityEngine;

namespace Pelsara.Framework.TweakPanel
{
    public static class TweakCategories
    {
        /// <summary>
        /// Being const, each value is copied into calling code at compile time, so changing one
        /// needs those callers rebuilt.
        /// </summary>
        public const string STATS = "Stats";
        public const string CHEATS = "Cheats";
        public const string OBJECTIVES = "Objectives";
        public const string MOMENTS = "Moments";
        public const string ADS = "Ads";
        public const string TUTORIALS = "Tutorials";
    }
}
