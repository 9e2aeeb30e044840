using System;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// A button that a tap switches on and off. Setting IsChecked from code raises no event.
    /// </summary>
    public class ToggleButton : GenericButton
    {
        public bool IsChecked { get; set; }

        public event Action<bool> OnCheckedChangedEvent;

        protected override void OnClick()
        {
            IsChecked = !IsChecked;
            base.OnClick();
            if (OnCheckedChangedEvent != null)
            {
                OnCheckedChangedEvent(IsChecked);
            }
        }
    }
}
