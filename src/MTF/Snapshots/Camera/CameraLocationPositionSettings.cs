using System;
using UnityEngine;

namespace Pelsara.MTF.Snapshots.Camera
{
    /// <summary>
    /// How a prefab is placed when it is shot at one snapshot camera location.
    /// </summary>
    [Serializable]
    public class CameraLocationPositionSettings
    {
        public SnapshotCameraLocationID cameraID;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
    }
}
