using System;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Inspector hint for a WindowID field: whether it may be shown as a plain asset reference
    /// instead of a picker.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class WindowIDEditorOptionsAttribute : Attribute
    {
        public bool CanShowAsReference { get; set; }
    }
}
