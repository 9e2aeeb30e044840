/*
 * What the tweak panel does after an action: refresh, rebuild or close.
 */
namespace Pelsara.Framework.TweakPanel
{
    public enum DoAfterAction
    {
        Refresh,
        Rebuild,
        Close
    }
}
