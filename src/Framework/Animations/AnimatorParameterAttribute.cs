using System;
using UnityEngine;

namespace Pelsara.Framework.Animations
{
    /// <summary>
    /// Inspector hint: the string field names an animator parameter of the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AnimatorParameterAttribute : PropertyAttribute
    {
        public AnimatorParameterAttribute(AnimatorControllerParameterType parameterType)
        {
            ParameterType = parameterType;
        }

        public AnimatorControllerParameterType ParameterType { get; private set; }
    }
}
