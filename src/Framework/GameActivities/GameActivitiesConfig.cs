/*
 * Per-platform settings for game activities: a leaderboard id and a cloud-saving switch.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.GameActivities
{
    /// <summary>
    /// The Serializable attribute lets Unity store and edit the public fields.
    /// </summary>
    [Serializable()]
    public struct GameActivitiesConfig
    {
        public RuntimePlatform RuntimePlatform;
        public string LeaderboardID;
        public bool EnableCloudSaving;
    }
}
