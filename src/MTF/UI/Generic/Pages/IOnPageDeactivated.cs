/*
 * Callback run when a page is deactivated.
 */
namespace Pelsara.MTF.UI.Generic.Pages
{
    public interface IOnPageDeactivated
    {
        void Deactivate();
    }
}
