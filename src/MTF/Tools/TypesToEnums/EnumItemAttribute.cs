using System;

namespace Pelsara.MTF.Tools.TypesToEnums
{
    /// <summary>
    /// Names the value that stands for this subclass in the generated enum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class EnumItemAttribute : Attribute
    {
        public EnumItemAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
