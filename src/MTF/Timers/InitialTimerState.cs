/*
 * Whether a timer starts running or paused.
 */
namespace Pelsara.MTF.Timers
{
    public enum InitialTimerState
    {
        Running,
        Paused
    }
}
