/*
 * Forwards subscriptions to OnClickEvent straight to the wrapped GenericButton, so its clicks
 * reach handlers added here.
 */
using System;
using Pelsara.Framework.SubPrefab;

namespace Pelsara.MTF.UI.Generic
{
    public class GenericButtonSubprefab : SubPrefab<GenericButton>
    {
        public event Action OnClickEvent
        {
            add { Instance.OnClickEvent += value; }
            remove { Instance.OnClickEvent -= value; }
        }
    }
}
