/*
 * On click, opens the toilet window when the pooping stat check passes; otherwise it triggers the
 * tamagotchi's reject animation parameter.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Animations;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Activities.Pooping
{
    public class ToiletButton : UnityEngine.MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            if (ActivityID.Pooping.CheckIfAllowedBasedOnStat())
            {
                WindowID.Toilet.Window.Open();
            }
            else
            {
                TamagotchiAnimatorParameters.InteractionReject.Set();
            }
        }
    }
}
