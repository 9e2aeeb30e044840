// Stand-in AR device for the host and tests (not part of the ARKit plugin): reports the planes and camera pose they set.
using System.Collections.Generic;

namespace UnityEngine.XR.iOS
{
    public static class ARDevice
    {
        private static readonly Dictionary<string, UnityARAnchorData> planes = new Dictionary<string, UnityARAnchorData>();

        static ARDevice()
        {
            EngineLoop.Resetting += () =>
            {
                planes.Clear();
                CameraPose = Matrix4x4.identity;
                UnityARSessionNativeInterface.ClearEvents();
            };
        }

        internal static Matrix4x4 CameraPose { get; private set; } = Matrix4x4.identity;

        // Detects a horizontal plane, or grows/moves the one with this id: fires ARAnchorAddedEvent the first time,
        // ARAnchorUpdatedEvent after. All in Unity space, metres: position is the anchor, extent the size (x, z),
        // center the plane's middle relative to the anchor.
        public static UnityARAnchorData SetPlane(string identifier, Vector3 position, Vector3 extent, Vector3 center = default)
        {
            bool known = planes.ContainsKey(identifier);
            var anchor = new UnityARAnchorData
            {
                identifier = identifier,
                transform = UnityARMatrixOps.ToARMatrix(UnityARMatrixOps.FromUnity(position, Quaternion.identity)),
                center = new Vector3(center.x, center.y, -center.z),
                extent = extent
            };
            planes[identifier] = anchor;
            if (known)
            {
                UnityARSessionNativeInterface.RaiseUpdated(anchor);
            }
            else
            {
                UnityARSessionNativeInterface.RaiseAdded(anchor);
            }
            return anchor;
        }

        // Loses the plane: fires ARAnchorRemovedEvent.
        public static void RemovePlane(string identifier)
        {
            if (planes.Remove(identifier, out UnityARAnchorData anchor))
            {
                UnityARSessionNativeInterface.RaiseRemoved(anchor);
            }
        }

        // Moves the device camera (Unity space, metres); read back through GetCameraPose.
        public static void SetCameraPose(Vector3 position, Quaternion rotation) => CameraPose = UnityARMatrixOps.FromUnity(position, rotation);
    }
}
