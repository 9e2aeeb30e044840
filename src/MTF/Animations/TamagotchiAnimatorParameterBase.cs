using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using UnityEngine;

namespace Pelsara.MTF.Animations
{
    /// <summary>
    /// A named parameter of the pet's animator controller. Set writes it on the active pet's
    /// animator; the Animator extensions write it on any pet's.
    /// </summary>
    public abstract class TamagotchiAnimatorParameterBase
    {
        private readonly string parameterName;

        protected TamagotchiAnimatorParameterBase(string parameterName)
        {
            this.parameterName = parameterName;
        }

        public string ParameterName
        {
            get { return parameterName; }
        }

        /// <summary>
        /// Null while there is no active pet visual.
        /// </summary>
        protected static Animator ActiveAnimator
        {
            get { return ActiveTamagotchiVisual.Instance != null ? ActiveTamagotchiVisual.Instance.Animator : null; }
        }

        public override string ToString()
        {
            return parameterName;
        }
    }
}
