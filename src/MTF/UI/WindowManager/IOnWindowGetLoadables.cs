/*
 * Lets a window add its loadables to a load batch.
 */
using Pelsara.Framework.ResourceAssets.Loading;

namespace Pelsara.MTF.UI.WindowManager
{
    public interface IOnWindowGetLoadables
    {
        void OnGetLoadables(LoadBatch loadBatch);
    }
}
