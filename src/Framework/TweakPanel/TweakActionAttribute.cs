using System;

namespace Pelsara.Framework.TweakPanel
{
    /// <summary>
    /// Shows a method as a button in the tweak panel.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class TweakActionAttribute : Attribute
    {
        public DoAfterAction DoAfterAction { get; set; }
    }
}
