using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// A button showing an icon.
    /// </summary>
    public class IconGenericButton : GenericButton
    {
        [SerializeField]
        private Image icon;

        /// <summary>
        /// The button's scale, which its animations change.
        /// </summary>
        public float CurrentScale
        {
            get { return transform.localScale.x; }
        }

        public void SetIconSprite(Sprite sprite, bool setNativeSize = false, bool showIcon = false)
        {
            icon.sprite = sprite;
            if (setNativeSize)
            {
                icon.SetNativeSize();
            }
            if (showIcon)
            {
                icon.gameObject.SetActive(true);
            }
        }
    }
}
