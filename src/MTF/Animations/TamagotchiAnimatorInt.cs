/*
 * Holds the name of one int parameter of the pet's animator controller and writes values to the
 * animator of whichever pet visual is active.
 */
namespace Pelsara.MTF.Animations
{
    public class TamagotchiAnimatorInt : TamagotchiAnimatorParameterBase
    {
        public TamagotchiAnimatorInt(string parameterName) : base(parameterName)
        {
        }

        /// <summary>
        /// Sets the value on the active pet.
        /// </summary>
        public void Set(int value)
        {
            // With no active pet visual, the call does nothing, so callers need no null check of
            // their own.
            if (ActiveAnimator != null)
            {
                ActiveAnimator.SetInteger(ParameterName, value);
            }
        }
    }
}
