using System;

namespace Pelsara.Framework.Logging
{
    /// <summary>
    /// Debug-build logging aids.
    /// </summary>
    public static class DebugOnly
    {
        /// <summary>
        /// Marks a member whose calls the debug call tracing skips.
        /// </summary>
        [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
        public class SuppressDebuggingAttribute : Attribute
        {
        }
    }
}
