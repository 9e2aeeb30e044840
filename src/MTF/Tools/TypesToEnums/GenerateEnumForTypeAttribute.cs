using System;

namespace Pelsara.MTF.Tools.TypesToEnums
{
    /// <summary>
    /// Marks a base class for the enum generator: it writes an enum with one value per subclass
    /// carrying an EnumItem attribute (ObjectiveType for Objective).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class GenerateEnumForTypeAttribute : Attribute
    {
    }
}
