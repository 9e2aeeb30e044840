using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Memories;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// Saved state of the town's memorable moments: each moment's data, when moments were last
    /// handed out, and the order in which town locations get the next ones.
    /// </summary>
    [Serializable]
    public class MemorableMomentsCollectionData
    {
        /// <summary>
        /// Ten years; offsets are clamped to this so that a huge one cannot overflow the date.
        /// </summary>
        private const float MAX_OFFSET_SECONDS = 10 * 365 * 24 * 3600f;

        [SerializeField] private Dictionary<string, MemorableMomentData> moments = new Dictionary<string, MemorableMomentData>();
        [SerializeField] private long lastActivatedMomentTimeTicks = DateTime.UtcNow.Ticks;
        [SerializeField] private List<TownItemLocationID> townLocationQueue = new List<TownItemLocationID>();

        public DateTime LastActivatedMomentTime
        {
            get { return new DateTime(lastActivatedMomentTimeTicks, DateTimeKind.Utc); }
        }

        /// <summary>
        /// Every town location, the next one to get a moment first.
        /// </summary>
        public ReadOnlyCollection<TownItemLocationID> TownLocationQueue
        {
            get
            {
                for (int i = 0; i < TownItemLocationID.Values.Count; i++)
                {
                    if (!townLocationQueue.Contains(TownItemLocationID.Values[i]))
                    {
                        townLocationQueue.Add(TownItemLocationID.Values[i]);
                    }
                }
                return townLocationQueue.AsReadOnly();
            }
        }

        public MemorableMomentData GetDataForMoment(MemorableMoment moment)
        {
            MemorableMomentData data;
            if (!moments.TryGetValue(moment.EnumItemGuid, out data))
            {
                data = new MemorableMomentData();
                moments[moment.EnumItemGuid] = data;
            }
            return data;
        }

        public int CompletedCount
        {
            get
            {
                int count = 0;
                foreach (MemorableMomentData data in moments.Values)
                {
                    if (data.IsComplete)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Sets the time to now plus the offset.
        /// </summary>
        public void UpdateLastActivatedTime(float offsetSeconds)
        {
            offsetSeconds = Mathf.Clamp(offsetSeconds, -MAX_OFFSET_SECONDS, MAX_OFFSET_SECONDS);
            lastActivatedMomentTimeTicks = DateTime.UtcNow.AddSeconds(offsetSeconds).Ticks;
        }

        public void MoveLocationToBackOfQueue(TownItemLocationID locationID)
        {
            townLocationQueue.Remove(locationID);
            townLocationQueue.Add(locationID);
        }
    }
}
