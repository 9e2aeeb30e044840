/*
 * Each overload hands the wrapper's ParameterName to the matching Animator setter, so the
 * wrapper's type picks the setter at compile time and a bool parameter cannot be written as a
 * float.
 */
using UnityEngine;

namespace Pelsara.MTF.Animations
{
    /// <summary>
    /// Writes the pet's named parameters on a given animator.
    /// </summary>
    public static class TamagotchiAnimatorExtensions
    {
        /// <summary>
        /// Unlike TamagotchiAnimatorTrigger.Set, which skips a missing active animator, this does
        /// not check animator for null.
        /// </summary>
        public static void SetTrigger(this Animator animator, TamagotchiAnimatorTrigger trigger)
        {
            animator.SetTrigger(trigger.ParameterName);
        }

        public static void SetValue(this Animator animator, TamagotchiAnimatorBool parameter, bool value)
        {
            animator.SetBool(parameter.ParameterName, value);
        }

        public static void SetValue(this Animator animator, TamagotchiAnimatorInt parameter, int value)
        {
            animator.SetInteger(parameter.ParameterName, value);
        }

        public static void SetValue(this Animator animator, TamagotchiAnimatorFloat parameter, float value)
        {
            animator.SetFloat(parameter.ParameterName, value);
        }
    }
}
