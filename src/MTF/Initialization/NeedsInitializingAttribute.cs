namespace Pelsara.MTF.Initialization
{
    using System;

    /// <summary>
    /// Marks a component that start-up waits for: the <see cref="Initializer"/> finishes only after
    /// each such component in the scene has called Initializer.ReportSystemReady.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NeedsInitializingAttribute : Attribute
    {
    }
}
