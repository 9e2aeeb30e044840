/*
 * Outcome of showing an ad: error, closed or rewarded.
 */
namespace Pelsara.MTF.Ads
{
    public enum ShowAdResult
    {
        Error,
        Closed,
        Rewarded
    }
}
