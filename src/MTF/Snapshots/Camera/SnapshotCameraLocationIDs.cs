using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Snapshots.Camera
{
    /// <summary>
    /// Asset listing the snapshot camera locations.
    /// </summary>
    [CreateAssetMenu(fileName = "SnapshotCameraLocationIDs", menuName = "Database/SnapshotCameraLocationIDs")]
    public class SnapshotCameraLocationIDs : Enum<SnapshotCameraLocationID>
    {
    }
}
