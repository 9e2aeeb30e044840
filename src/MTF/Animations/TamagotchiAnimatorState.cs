using Pelsara.MTF.Gameplay.TamagotchiVisuals;

namespace Pelsara.MTF.Animations
{
    /// <summary>
    /// A named state of the pet's animator controller.
    /// </summary>
    public class TamagotchiAnimatorState
    {
        private readonly string stateName;

        public TamagotchiAnimatorState(string stateName)
        {
            this.stateName = stateName;
        }

        public string StateName
        {
            get { return stateName; }
        }

        /// <summary>
        /// The length in seconds of the state the active pet is in.
        /// </summary>
        public float Length
        {
            get { return ActiveTamagotchiVisual.Instance.Animator.GetCurrentAnimatorStateInfo(0).length; }
        }

        /// <summary>
        /// Plays the state on the active pet, blending over the given part of the state.
        /// </summary>
        public void Play(float transitionDuration)
        {
            ActiveTamagotchiVisual.Instance.PlayAnimation(this, transitionDuration);
        }

        public override string ToString()
        {
            return stateName;
        }
    }
}
