/*
 * Nightstand that passes pointer clicks on to subscribers of OnClickEvent and drives two bool
 * animator parameters, one for the highlight and one for the light being on or off. Both parameter
 * names come from serialized fields.
 */
namespace Pelsara.MTF.Activities.Sleeping
{
    using System;
    using Pelsara.Framework.Animations;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class Nightstand : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private Animator animator;

        [AnimatorParameter(AnimatorControllerParameterType.Bool), SerializeField]
        private string highlightParameterName;
        [AnimatorParameter(AnimatorControllerParameterType.Bool), SerializeField]
        private string turnOnParameterName;

        /// <summary>
        /// Private event object behind add and remove accessors, so outside code can subscribe
        /// while only this class dispatches.
        /// </summary>
        private Events.Event onClickEvent = new Events.Event();
        public event Action OnClickEvent
        {
            add { onClickEvent += value; }
            remove { onClickEvent -= value; }
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            onClickEvent.Dispatch();
        }

        public void SetHighlight(bool highlight)
        {
            animator.SetBool(highlightParameterName, highlight);
        }

        public void TurnOnOff(bool turnOn)
        {
            animator.SetBool(turnOnParameterName, turnOn);
        }
    }   
}
