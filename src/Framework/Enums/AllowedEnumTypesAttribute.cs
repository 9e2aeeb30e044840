using System;

namespace Pelsara.Framework.Enums
{
    /// <summary>
    /// Limits a field declared as EnumItem to items of the listed types. A sheet cell for such a
    /// field names an item of one of these types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AllowedEnumTypesAttribute : Attribute
    {
        public AllowedEnumTypesAttribute(params Type[] types)
        {
            Types = types;
        }

        public Type[] Types { get; private set; }
    }
}
