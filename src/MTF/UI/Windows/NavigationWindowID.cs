using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.MTF.UI.Windows
{
    /// <summary>
    /// A window reached from the locations menu, shown there with its icon.
    /// </summary>
    public class NavigationWindowID : WindowID
    {
        [SerializeField]
        private Sprite icon;

        private static NavigationWindowID tamatownOverlay;

        public Sprite Icon
        {
            get { return icon; }
        }

        /// <summary>
        /// The overlay shown over the town; it is in the navigation set but has no generated
        /// accessor there.
        /// </summary>
        public static NavigationWindowID TamatownOverlay
        {
            get
            {
                if (tamatownOverlay == null && WindowID.NavigationWindowIDs.Values != null)
                {
                    tamatownOverlay = (NavigationWindowID)WindowID.NavigationWindowIDs.Values.GetEnumItem("03974a7d9e4b439cbe7b39dc7c7eab11");
                }
                return tamatownOverlay;
            }
        }
    }
}
