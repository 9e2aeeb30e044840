/*
 * An asset type holding a set of NavigationWindowIDs, created from the Database menu.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.UI.Windows
{
    [CreateAssetMenu(menuName = "Database/NavigationWindowIDs", fileName = "NavigationWindowIDs")]
    public class NavigationWindowIDs : Enum<NavigationWindowID>
    {
    }
}
