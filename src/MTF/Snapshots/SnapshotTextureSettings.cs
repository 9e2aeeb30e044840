/*
 * Creates snapshot render textures whose height is the SnapshotSize value and whose width follows
 * an optional per-object aspect ratio, each with a 16-bit depth buffer.
 */
using Pelsara.MTF.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.MTF.Snapshots {
    public class SnapshotTextureSettings : MonoBehaviour {
        public const int DEFAULT_TEXTURE_HEIGHT = 256;

        [SerializeField] private Vector2 textureSizeRatio = new Vector2(1f, 1f);

        public RenderTexture CreateTexture(SnapshotSize size) {
            int height = (int) size;
            // Width is height / ratio.y * ratio.x, rounded: a size valued 256 with ratio (2, 1)
            // gives 512 by 256.
            int width = Mathf.RoundToInt(height / textureSizeRatio.y * textureSizeRatio.x);
            return RenderTextures.Obtain(width, height, 16);
        }

        public static RenderTexture CreateDefaultTexture(SnapshotSize size) {
            return RenderTextures.Obtain((int) size, (int) size, 16);
        }
    }
}
