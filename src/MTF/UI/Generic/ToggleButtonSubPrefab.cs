/*
 * Passes the checked state and its change event through to the ToggleButton that the subprefab
 * holds as Instance.
 */
using System;
using Pelsara.Framework.SubPrefab;

namespace Pelsara.MTF.UI.Generic
{
    public class ToggleButtonSubPrefab : SubPrefab<ToggleButton>
    {
        public bool IsChecked
        {
            // Setting it raises no change event.
            set { Instance.IsChecked = value; }
        }

        public event Action<bool> OnCheckedChangedEvent
        {
            add { Instance.OnCheckedChangedEvent += value; }
            remove { Instance.OnCheckedChangedEvent -= value; }
        }
    }
}
