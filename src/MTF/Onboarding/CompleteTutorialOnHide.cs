/*
 * Marks the serialized tutorial as complete when the UI framework reports the window hidden
 * through its hide callback.
 */
using Pelsara.MTF.Player;
using UnityEngine;

namespace Pelsara.MTF.Onboarding
{
    public class CompleteTutorialOnHide : MonoBehaviour, Framework.UserInterface.IOnWindowHide
    {
        [SerializeField] private TutorialID tutorialID = null;

        void Framework.UserInterface.IOnWindowHide.OnWindowHide()
        {
            this.tutorialID.SetComplete();
        }
    }
}
