using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Gameplay.Locations.Camera;
using UnityEngine;

namespace Pelsara.MTF.UI.Windows
{
    /// <summary>
    /// Moves the game camera to the window's camera location when the window shows. A location whose
    /// scene is not loaded yet is moved to once it becomes available.
    /// </summary>
    [RequireComponent(typeof(Window))]
    public class CameraWindow : MonoBehaviour, IOnWindowShow
    {
        [SerializeField]
        private CameraID cameraID = null;

        [SerializeField]
        private CameraMovementType movementType = CameraMovementType.Room;

        void IOnWindowShow.OnWindowShow()
        {
            if (cameraID == null)
            {
                return;
            }

            cameraID.WaitForAvailable(() => Services.CameraController.MoveToCameraPosition(cameraID.CameraPosition, movementType));
        }
    }
}
