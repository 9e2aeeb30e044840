/*
 * Objective progress: in progress or complete.
 */
namespace Pelsara.MTF.Objectives
{
    public enum ObjectiveState
    {
        InProgress,
        Complete
    }
}
