/*
 * Renderer that streams a prefab into a render texture until closed.
 */
using UnityEngine;
using Pelsara.MTF.Snapshots.Camera;

namespace Pelsara.MTF.Snapshots
{
  public interface IRendererInstance
  {
    /// <summary>
    /// Takes a camera location, size and target texture for the stream.
    /// </summary>
    void StreamPrefab(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId, SnapshotSize size, RenderTexture renderTexture);

    void CloseStream();

    bool IsStreaming { get; }
  }
}
