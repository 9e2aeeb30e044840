/*
 * Scene component that marks a snapshot camera spot and reports itself under its
 * SnapshotCameraLocationID through LocationReporter. It exposes its world transform and camera
 * settings: field of view, the field-of-view fixing mode and the composition type. AddObject and
 * RemoveObject keep the list of objects composed at this spot.
 */
using System.Collections.Generic;
using Pelsara.Framework.Subsystems.CameraControllerSubsystem;
using Pelsara.MTF.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.MTF.Snapshots.Camera
{
    /// <summary>
    /// The camera placement of a snapshot location, reported under its ID. Prefabs being shot or
    /// streamed are added to its composition while they are shown.
    /// </summary>
    public class SnapshotCameraPositionComponent : LocationReporter<SnapshotCameraPositionComponent>
    {
        [SerializeField]
        private SnapshotCameraLocationID cameraLocationID = null;

        [SerializeField]
        private float fieldOfView = 30f;

        [SerializeField]
        private FixateFieldOfView fixateFieldOfViewMode = FixateFieldOfView.FixateVertical;

        [SerializeField]
        private SnapshotCompositionType composition = SnapshotCompositionType.ObjectOnly;

        /// <summary>
        /// A plain list, so adding the same object twice stores it twice.
        /// </summary>
        private readonly List<GameObject> composedObjects = new List<GameObject>();

        public override LocationID LocationID => cameraLocationID;

        /// <summary>
        /// Hands the generic base this concrete instance.
        /// </summary>
        protected override SnapshotCameraPositionComponent Component => this;

        /// <summary>
        /// Read live from the transform, so moving the GameObject moves the camera spot.
        /// </summary>
        public Vector3 Position => transform.position;

        public Quaternion Rotation => transform.rotation;

        public float FieldOfView => fieldOfView;

        public FixateFieldOfView FixateFieldOfViewMode => fixateFieldOfViewMode;

        public SnapshotCompositionType Composition => composition;

        public void AddObject(GameObject composedObject)
        {
            composedObjects.Add(composedObject);
        }

        public void RemoveObject(GameObject composedObject)
        {
            // Removes only the first occurrence, and does nothing if the object was never added.
            composedObjects.Remove(composedObject);
        }
    }
}
