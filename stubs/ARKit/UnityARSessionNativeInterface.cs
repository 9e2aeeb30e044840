// Stand-in for the ARKit plugin's session interface (UnityEngine.XR.iOS): plane anchor events and the camera pose, fed by ARDevice.
namespace UnityEngine.XR.iOS
{
    // ARPlaneAnchor is declared in the game tree, which this assembly cannot see, so the events carry the plugin's marshaled
    // UnityARAnchorData; the game side turns it into an ARPlaneAnchor (transform = UnityARMatrixOps.GetMatrix(data.transform)).
    public struct UnityARAnchorData
    {
        public string identifier;
        public UnityARMatrix4x4 transform;
        public Vector4 center;
        public Vector4 extent;
    }

    public class UnityARSessionNativeInterface
    {
        public delegate void ARAnchorAdded(UnityARAnchorData anchorData);
        public delegate void ARAnchorUpdated(UnityARAnchorData anchorData);
        public delegate void ARAnchorRemoved(UnityARAnchorData anchorData);

        public static event ARAnchorAdded ARAnchorAddedEvent;
        public static event ARAnchorUpdated ARAnchorUpdatedEvent;
        public static event ARAnchorRemoved ARAnchorRemovedEvent;

        private static readonly UnityARSessionNativeInterface session = new UnityARSessionNativeInterface();

        public static UnityARSessionNativeInterface GetARSessionNativeInterface() => session;

        // The device camera's pose in ARKit space (convert with UnityARMatrixOps.GetPosition/GetRotation).
        public Matrix4x4 GetCameraPose() => ARDevice.CameraPose;

        internal static void RaiseAdded(UnityARAnchorData anchor) => ARAnchorAddedEvent?.Invoke(anchor);

        internal static void RaiseUpdated(UnityARAnchorData anchor) => ARAnchorUpdatedEvent?.Invoke(anchor);

        internal static void RaiseRemoved(UnityARAnchorData anchor) => ARAnchorRemovedEvent?.Invoke(anchor);

        internal static void ClearEvents()
        {
            ARAnchorAddedEvent = null;
            ARAnchorUpdatedEvent = null;
            ARAnchorRemovedEvent = null;
        }
    }
}
