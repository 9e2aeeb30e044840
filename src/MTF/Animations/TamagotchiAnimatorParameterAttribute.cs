using System;
using UnityEngine;

namespace Pelsara.MTF.Animations
{
    /// <summary>
    /// Marks a string field as the name of a pet animator parameter of the given type (an
    /// inspector aid).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TamagotchiAnimatorParameterAttribute : Attribute
    {
        public TamagotchiAnimatorParameterAttribute(AnimatorControllerParameterType parameterType)
        {
            ParameterType = parameterType;
        }

        public AnimatorControllerParameterType ParameterType { get; private set; }
    }
}
