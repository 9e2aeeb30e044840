/*
 * Unlockable whose requirement can be skipped at a price.
 */
using Pelsara.MTF.Currencies;

namespace Pelsara.MTF.Unlocking
{
    public interface ISkippableUnlockable : IUnlockable
    {
        Price SkipRequirementCost { get; }
    }
}
