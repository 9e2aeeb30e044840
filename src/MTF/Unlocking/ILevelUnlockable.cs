/*
 * Unlockable that opens at a given level and can be skipped.
 */
namespace Pelsara.MTF.Unlocking
{
    public interface ILevelUnlockable : IUnlockable, ISkippableUnlockable
    {
        int UnlocksAtLevel { get; }
    }
}
