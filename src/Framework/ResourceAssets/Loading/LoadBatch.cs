using System.Collections.Generic;

namespace Pelsara.Framework.ResourceAssets.Loading
{
    /// <summary>
    /// The loadables a window needs before it shows, gathered through IOnWindowGetLoadables and
    /// loaded together, each after its dependencies.
    /// </summary>
    public class LoadBatch
    {
        private readonly List<ILoadable> loadables = new List<ILoadable>();

        /// <summary>
        /// Items whose art is missing give null; there is nothing to load for them.
        /// </summary>
        public void Add(ILoadable loadable)
        {
            if (loadable != null && !loadables.Contains(loadable))
            {
                loadables.Add(loadable);
            }
        }

        public void Load()
        {
            for (int i = 0; i < loadables.Count; i++)
            {
                loadables[i].LoadInstantly();
            }
        }
    }
}
