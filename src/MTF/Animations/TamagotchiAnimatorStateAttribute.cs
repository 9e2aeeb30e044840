using System;

namespace Pelsara.MTF.Animations
{
    /// <summary>
    /// Marks a string field as the name of a pet animator state (an inspector aid).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TamagotchiAnimatorStateAttribute : Attribute
    {
    }
}
