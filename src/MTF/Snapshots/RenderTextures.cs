using UnityEngine;

namespace Pelsara.MTF.Snapshots
{
    /// <summary>
    /// Creates and frees the render textures that snapshots are drawn into.
    /// </summary>
    public static class RenderTextures
    {
        public static RenderTexture Obtain(int width, int height, int depth)
        {
            RenderTexture renderTexture = new RenderTexture(width, height, depth);
            renderTexture.Create();
            return renderTexture;
        }

        /// <summary>
        /// Frees the texture's memory and destroys it; a texture already gone is left alone.
        /// </summary>
        public static void SafeRelease(RenderTexture renderTexture)
        {
            if (renderTexture == null)
            {
                return;
            }
            renderTexture.Release();
            Object.Destroy(renderTexture);
        }
    }
}
