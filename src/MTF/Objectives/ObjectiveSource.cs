/*
 * Where an objective comes from: career path or daily challenge.
 */
namespace Pelsara.MTF.Objectives
{
    public enum ObjectiveSource
    {
        CareerPath,
        DailyChallenge
    }
}
