using System;
using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    /// <summary>
    /// Inspector hint for an array indexed by an enum: one element per enum value, labelled with
    /// the value's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumAsIndexAttribute : PropertyAttribute
    {
        public EnumAsIndexAttribute(Type enumType)
        {
            EnumType = enumType;
        }

        public Type EnumType { get; private set; }
    }
}
