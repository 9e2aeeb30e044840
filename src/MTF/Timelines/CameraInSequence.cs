/*
 * Sequence binder that moves the game camera to a serialized camera position through the camera
 * controller. It does this both when a sequence is prepared to play and when it is tested in the
 * editor. Clearing the binding does nothing.
 */
using Pelsara.Framework.Services;
using Pelsara.MTF.Camera;
using UnityEngine;

namespace Pelsara.MTF.Timelines
{
    public class CameraInSequence : MonoBehaviour, ISequenceBinder
    {
        [SerializeField]
        private CameraPositionComponent cameraPosition;


        public void TestInEditor()
        {
            SetupGameCamera();
        }

        public void PreparePlay()
        {
            SetupGameCamera();
        }

        public void ClearBinding()
        {

        }


        private void SetupGameCamera()
        {
            // With no position assigned, the camera is left where it is.
            if (cameraPosition == null)
            {
                return;
            }

            Services.CameraController.SetCameraPosition(cameraPosition);
        }
    }
}
