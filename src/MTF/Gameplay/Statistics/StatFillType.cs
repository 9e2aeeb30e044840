/*
 * Whether a stat drains or recharges.
 */
namespace Pelsara.MTF.Gameplay.Statistics
{
    public enum StatFillType
    {
        Draining,
        Recharging
    }
}
