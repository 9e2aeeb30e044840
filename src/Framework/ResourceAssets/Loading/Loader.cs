using System;

namespace Pelsara.Framework.ResourceAssets.Loading
{
    /// <summary>
    /// Asks before something loaded is unloaded: a handler that answers false keeps it loaded.
    /// </summary>
    public static class Loader
    {
        public static event Func<ILoadable, bool> OnCanUnloadCheckEvent;

        public static bool CanUnload(ILoadable loadable)
        {
            if (OnCanUnloadCheckEvent != null)
            {
                foreach (Func<ILoadable, bool> check in OnCanUnloadCheckEvent.GetInvocationList())
                {
                    if (!check(loadable))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
