/*
 * Loads and unloads a loadable on the spot. Loading walks its dependencies depth first, so each is
 * loaded before whatever needs it; unloading asks Loader first.
 */
namespace Pelsara.Framework.ResourceAssets.Loading
{
    /// <summary>
    /// Loading outside a window's load batch, at once.
    /// </summary>
    public static class LoadableExtensions
    {
        /// <summary>
        /// Loads the dependencies first; does nothing for what is loaded already.
        /// </summary>
        public static void LoadInstantly(this ILoadable loadable)
        {
            // An already-loaded loadable stops the walk, so a shared dependency is loaded only
            // once; a cycle among unloaded loadables recurses without end.
            if (loadable.IsLoaded)
            {
                return;
            }

            ILoadableWithDependencies withDependencies = loadable as ILoadableWithDependencies;
            if (withDependencies != null && withDependencies.LoadingDependencies != null)
            {
                foreach (ILoadable dependency in withDependencies.LoadingDependencies)
                {
                    dependency.LoadInstantly();
                }
            }

            loadable.Load();
        }

        public static void UnloadInstantly(this ILoadable loadable)
        {
            // Dependencies stay loaded: only this loadable is unloaded, and only if every check
            // agrees.
            if (loadable.IsLoaded && Loader.CanUnload(loadable))
            {
                loadable.Unload();
            }
        }

        public static TextureOrSprite GetTextureInstantly(this ILoadableTexture loadable)
        {
            loadable.LoadInstantly();
            return loadable.Texture;
        }
    }
}
