/*
 * Callback run when a page is activated.
 */
namespace Pelsara.MTF.UI.Generic.Pages
{
    public interface IOnPageActivated
    {
        void Activate();
    }
}
