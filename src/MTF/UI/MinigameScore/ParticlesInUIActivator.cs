/*
 * Switches its own object on when the window shows or gains focus, and off when it loses focus.
 * Any particles under it then run only while the window has focus.
 */
using UnityEngine;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class ParticlesInUIActivator : MonoBehaviour, Framework.UserInterface.IOnWindowShow, Framework.UserInterface.IOnWindowFocus, Framework.UserInterface.IOnWindowUnfocus
    {
        void Framework.UserInterface.IOnWindowShow.OnWindowShow()
        {
            this.gameObject.SetActive(true);
        }

        void Framework.UserInterface.IOnWindowFocus.OnWindowFocus()
        {
            this.gameObject.SetActive(true);
        }

        void Framework.UserInterface.IOnWindowUnfocus.OnWindowUnfocus()
        {
            this.gameObject.SetActive(false);
        }
    }
}
