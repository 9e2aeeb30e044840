namespace Pelsara.MTF.Ads
{
    /// <summary>
    /// Full-screen ads between screens, held back like banners for players who paid off ads and
    /// during onboarding.
    /// </summary>
    public abstract class InterstitialsBase : AdsComponent
    {
    }
}
