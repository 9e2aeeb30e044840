/*
 * Forwards the click event and the label's text and colour settings to the TextGenericButton that
 * the subprefab holds as Instance.
 */
using System;
using Pelsara.Framework.SubPrefab;
using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    public class TextGenericButtonSubprefab : SubPrefab<TextGenericButton>
    {
        public event Action OnClickEvent
        {
            add { Instance.OnClickEvent += value; }
            remove { Instance.OnClickEvent -= value; }
        }

        public string Text
        {
            set { Instance.Label.Text = value; }
        }

        public Color TextColor
        {
            set { Instance.Label.TextColor = value; }
        }

        public bool OverrideColor
        {
            // Switches the label between its style colour and the colour set through TextColor.
            set { Instance.Label.OverrideColor = value; }
        }
    }
}
