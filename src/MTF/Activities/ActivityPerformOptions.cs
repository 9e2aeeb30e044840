/*
 * Flags that switch off parts of performing an activity.
 */
using System;

namespace Pelsara.MTF.Activities
{

    [Flags]
    public enum ActivityPerformOptions
    {
        /// <summary>
        /// There is no zero member; combine values, e.g. IgnoreRewards | SkipSendingAnalytics gives
        /// 10.
        /// </summary>
        IgnoreActualGain = 1,
        IgnoreRewards = 2,
        SkipCanPerformCheck = 4,
        SkipSendingAnalytics = 8,
        SkipSavingPlayerData = 16
    }
}
