/*
 * On show, passes a callback to SingletonBehaviour<ARIntroSequenceArea>.WaitFor; that callback
 * starts the area's intro sequence, whose completion callback opens the give-food window.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.Services;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.General;
using Pelsara.MTF.General.Locations;
using UnityEngine;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.Framework.Routines;


namespace Pelsara.MTF.AR
{
    [RequireComponent(typeof(Window))]
    public class ARIntroWindow : MonoBehaviour, IOnWindowShown
    {
        void IOnWindowShown.OnWindowShown()
        {
            SingletonBehaviour<ARIntroSequenceArea>.WaitFor(() => 
            {
                SingletonBehaviour<ARIntroSequenceArea>.Instance.StartIntroSequence(() => 
                {
                    WindowID.ARGiveFood.Window.Open();
                });
            });
        }
    }
}
