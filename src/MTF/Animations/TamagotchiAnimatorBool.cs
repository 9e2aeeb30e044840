/*
 * Holds the name of one bool parameter of the pet's animator controller and writes values to the
 * animator of whichever pet visual is active.
 */
namespace Pelsara.MTF.Animations
{
    public class TamagotchiAnimatorBool : TamagotchiAnimatorParameterBase
    {
        public TamagotchiAnimatorBool(string parameterName) : base(parameterName)
        {
        }

        /// <summary>
        /// Sets the value on the active pet.
        /// </summary>
        public void Set(bool value)
        {
            // With no active pet visual, the value is dropped and nothing stores it.
            if (ActiveAnimator != null)
            {
                ActiveAnimator.SetBool(ParameterName, value);
            }
        }
    }
}
