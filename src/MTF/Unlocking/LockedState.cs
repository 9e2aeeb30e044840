/*
 * Lock state: locked or unlocked.
 */
namespace Pelsara.MTF.Unlocking
{
    public enum LockedState
    {
        Locked, Unlocked
    }
}
