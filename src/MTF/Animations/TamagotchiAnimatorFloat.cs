/*
 * Holds the name of one float parameter of the pet's animator controller and writes values to the
 * animator of whichever pet visual is active.
 */
namespace Pelsara.MTF.Animations
{
    public class TamagotchiAnimatorFloat : TamagotchiAnimatorParameterBase
    {
        public TamagotchiAnimatorFloat(string parameterName) : base(parameterName)
        {
        }

        /// <summary>
        /// Sets the value on the active pet.
        /// </summary>
        public void Set(float value)
        {
            // With no active pet visual, the call does nothing, and a pet shown later does not get
            // this value.
            if (ActiveAnimator != null)
            {
                ActiveAnimator.SetFloat(ParameterName, value);
            }
        }
    }
}
