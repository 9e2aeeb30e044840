namespace Pelsara.MTF.General
{
    using System;

    /// <summary>
    /// Names a singleton or service that the class waits for through WaitForDependencies before it
    /// initializes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(Type type)
        {
            this.Type = type;
        }

        public Type Type { get; private set; }
    }
}
