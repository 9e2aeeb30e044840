/*
 * Contract for an asset that is loaded and unloaded explicitly.
 */
namespace Pelsara.Framework.ResourceAssets.Loading
{
    public interface ILoadable
    {
        void Load();
        void Unload();

        bool IsLoaded { get; }
    }
}
