/*
 * Snapshot renderer that shoots scene objects or prefabs into render textures and can stream a
 * prefab fullscreen.
 */
using UnityEngine;
using Pelsara.MTF.Snapshots.Camera;
using Pelsara.Framework.Services;
using Pelsara.Framework.ResourceAssets.Loading;

namespace Pelsara.MTF.Snapshots
{
    public interface ISingletonSnapshotRenderer
    {
        /// <summary>
        /// targetTexture defaults to null; the rendered texture is returned.
        /// </summary>
        RenderTexture ShootGameObject(GameObject gameObject, SnapshotCameraLocationID cameraLocationID, SnapshotSize size, RenderTexture targetTexture = null);
        RenderTexture ShootPrefab(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId, SnapshotSize size, RenderTexture targetTexture = null);
        /// <summary>
        /// Fullscreen streaming takes no size or texture and is ended with CloseStream.
        /// </summary>
        void StreamPrefabFullscreen(GameObject prefab, SnapshotCameraLocationID cameraLocationID);
        void CloseStream();

        bool IsStreaming { get; }
    }
}
