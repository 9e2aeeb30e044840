using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Gameplay.Locations;

namespace Pelsara.MTF.Snapshots.Camera
{
    /// <summary>
    /// A place where snapshots of prefabs are shot; its scene object is a SnapshotCameraPositionComponent.
    /// </summary>
    public class SnapshotCameraLocationID : LocationID
    {
        private static SnapshotCameraLocationID defaultLocation;

        public static IList<SnapshotCameraLocationID> Values => Enum<SnapshotCameraLocationID>.Values;

        public static SnapshotCameraLocationID Default => Find(ref defaultLocation, "Default");
    }
}
