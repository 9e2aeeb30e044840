/*
 * Exposes the wrapped IconGenericButton's click event and icon. Setting Icon only swaps the
 * sprite, without resizing the image or activating the icon object.
 */
using System;
using Pelsara.Framework.SubPrefab;
using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    public class IconGenericButtonSubPrefab : SubPrefab<IconGenericButton>
    {
        public event Action OnClickEvent
        {
            add { Instance.OnClickEvent += value; }
            remove { Instance.OnClickEvent -= value; }
        }

        public Sprite Icon
        {
            set { Instance.SetIconSprite(value); }
        }
    }
}
