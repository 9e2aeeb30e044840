/*
 * Bed states: closed, open sitting, open sleeping.
 */
namespace Pelsara.MTF.Activities.Sleeping
{
    public enum BedState
    {
        Closed,
        OpenSitting,
        OpenSleeping
    }
}
