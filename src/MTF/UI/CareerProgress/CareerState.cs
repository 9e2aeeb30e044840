/*
 * Career progress states: locked, available, in progress, completed.
 */
namespace Pelsara.MTF.UI.CareerProgress
{
    public enum CareerState
    {
        Locked, Available, InProgress, Completed
    }
}
