/*
 * Passes the room ID set in the inspector to the required sibling RoomWindowButtonGUI through its
 * explicit Initialize, which tolerates repeated calls because it removes handlers before adding
 * them.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Windows;
using UnityEngine;

namespace Pelsara.MTF.UI.MainButtons
{
    /// <summary>
    /// Initialises a standalone room button on each window show.
    /// </summary>
    [RequireComponent(typeof(RoomWindowButtonGUI))]
    public class SingleRoomWindowButtonGUI : MonoBehaviour, IOnWindowShow
    {
        [SerializeField, WindowIDEditorOptions(CanShowAsReference = false)]
        private RoomWindowID roomWindowID;

        void IOnWindowShow.OnWindowShow()
        {
            RoomWindowButtonGUI roomWindowButtonGUI = GetComponent<RoomWindowButtonGUI>();
            ((IItemGUI<RoomWindowID>) roomWindowButtonGUI).Initialize(roomWindowID);
        }
    }
}
