/*
 * Specializes SubPrefab for WatchAdButton and adds no members of its own.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.MTF.UI.Ads
{
    public class WatchAdLabelGUISubPrefab : SubPrefab<WatchAdButton>
    {
        
    }
}
