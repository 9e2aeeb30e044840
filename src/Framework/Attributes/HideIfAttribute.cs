using System;
using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    /// <summary>
    /// Inspector hint: hides the field while the named member has the given value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HideIfAttribute : PropertyAttribute
    {
        public HideIfAttribute(string memberName, bool value)
        {
            MemberName = memberName;
            Value = value;
        }

        public string MemberName { get; private set; }
        public bool Value { get; private set; }
    }
}
