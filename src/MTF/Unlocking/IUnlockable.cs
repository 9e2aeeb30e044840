/*
 * Something unlockable with a display name, GUI texture and lock flag.
 */
using Pelsara.Framework.ResourceAssets.Loading;

namespace Pelsara.MTF.Unlocking
{
    public interface IUnlockable
    {
        string DisplayName { get; }
        ILoadableTexture GUITexture { get; }
        bool IsLocked { get; }
    }
}
