using System;
using UnityEngine;

namespace Pelsara.MTF.Timers
{
    /// <summary>
    /// A countdown on the wall clock (UTC), so it keeps running while the game is closed and
    /// survives the save file. Times are kept as ticks.
    /// </summary>
    [Serializable]
    public class PersistentTimer
    {
        [SerializeField] private long startTimeTicks;
        [SerializeField] private long durationTicks;
        [SerializeField] private bool isPaused;

        public PersistentTimer()
        {
        }

        /// <summary>
        /// A paused timer stays at its full duration.
        /// </summary>
        public PersistentTimer(TimeSpan duration, InitialTimerState initialState)
        {
            startTimeTicks = DateTime.UtcNow.Ticks;
            durationTicks = duration.Ticks;
            isPaused = initialState == InitialTimerState.Paused;
        }

        public DateTime StartTime
        {
            get { return new DateTime(startTimeTicks, DateTimeKind.Utc); }
        }

        private TimeSpan Duration
        {
            get { return new TimeSpan(durationTicks); }
        }

        private TimeSpan Elapsed
        {
            get { return isPaused ? TimeSpan.Zero : DateTime.UtcNow - StartTime; }
        }

        public bool IsFinished
        {
            get { return Elapsed >= Duration; }
        }

        /// <summary>
        /// 0 at the start, 1 when finished; a timer of no length is finished at once.
        /// </summary>
        public float NormalizedTime
        {
            get
            {
                if (durationTicks <= 0)
                {
                    return 1f;
                }
                return Mathf.Clamp01((float)(Elapsed.TotalSeconds / Duration.TotalSeconds));
            }
        }

        public float RemainingTimeAsSeconds
        {
            get { return Mathf.Max(0f, (float)(Duration - Elapsed).TotalSeconds); }
        }

        /// <summary>
        /// Moves the end, not the start, so StartTime still tells how long the timer has run.
        /// </summary>
        public void SetRemainingTime(float seconds)
        {
            durationTicks = (Elapsed + TimeSpan.FromSeconds(seconds)).Ticks;
        }

        public override string ToString()
        {
            return string.Format("{0:0.0}s of {1:0.0}s left", RemainingTimeAsSeconds, Duration.TotalSeconds);
        }
    }
}
