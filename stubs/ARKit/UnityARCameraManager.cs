// Stand-in for the ARKit plugin's UnityARCameraManager (UnityEngine.XR.iOS): moves the camera with the device pose.
namespace UnityEngine.XR.iOS
{
    public class UnityARCameraManager : MonoBehaviour
    {
        public Camera m_camera;

        // The pose is taken in this object's space, so scaling this object scales the device's moves (metres) to the world.
        private void Update()
        {
            if (m_camera == null)
            {
                return;
            }
            Matrix4x4 pose = UnityARSessionNativeInterface.GetARSessionNativeInterface().GetCameraPose();
            m_camera.transform.position = transform.TransformPoint(UnityARMatrixOps.GetPosition(pose));
            m_camera.transform.rotation = transform.rotation * UnityARMatrixOps.GetRotation(pose);
        }
    }
}
