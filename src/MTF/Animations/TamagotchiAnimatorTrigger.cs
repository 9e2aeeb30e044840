namespace Pelsara.MTF.Animations
{
    public class TamagotchiAnimatorTrigger : TamagotchiAnimatorParameterBase
    {
        public TamagotchiAnimatorTrigger(string parameterName) : base(parameterName)
        {
        }

        /// <summary>
        /// Fires the trigger on the active pet.
        /// </summary>
        public void Set()
        {
            if (ActiveAnimator != null)
            {
                ActiveAnimator.SetTrigger(ParameterName);
            }
        }
    }
}
