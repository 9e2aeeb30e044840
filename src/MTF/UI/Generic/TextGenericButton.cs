using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// A button with a label.
    /// </summary>
    public class TextGenericButton : GenericButton
    {
        [SerializeField]
        private StyledText label;

        public StyledText Label
        {
            get { return label; }
        }
    }
}
