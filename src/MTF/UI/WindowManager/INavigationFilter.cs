/*
 * Filter deciding whether navigation to a window is allowed.
 */
using Pelsara.Framework.UserInterface;

namespace Pelsara.MTF.UI.WindowManager
{
    public interface INavigationFilter
    {
        bool CanPerformNavigation(WindowID targetWindowID);
    }
}
