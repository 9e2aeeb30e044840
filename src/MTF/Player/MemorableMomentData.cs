/*
 * A serializable holder for one memorable moment's flags, end time and photo retry count. Its
 * setters store values as given, with no checks.
 */
using System;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// The saved state of one memorable moment.
    /// </summary>
    [Serializable]
    public class MemorableMomentData
    {
        [SerializeField] private bool isActive;
        [SerializeField] private bool isComplete;
        [SerializeField] private long endTimeTicks;
        [SerializeField] private bool hasShared;
        [SerializeField] private int photoRetries;

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public bool IsComplete
        {
            get { return isComplete; }
            set { isComplete = value; }
        }

        /// <summary>
        /// UTC.
        /// </summary>
        public DateTime EndTime
        {
            get { return new DateTime(endTimeTicks, DateTimeKind.Utc); }
            // ToUniversalTime converts a Local or Unspecified time before the ticks are stored, so
            // the getter returns the same instant marked as UTC. Ticks of 0 read back as
            // DateTime.MinValue.
            set { endTimeTicks = value.ToUniversalTime().Ticks; }
        }

        public bool HasShared
        {
            get { return hasShared; }
            set { hasShared = value; }
        }

        public int PhotoRetries
        {
            get { return photoRetries; }
            set { photoRetries = value; }
        }
    }
}
