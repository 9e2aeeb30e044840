using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Loading
{
    /// <summary>
    /// A texture or sprite that a component or asset already holds: it is loaded from the start, and loading or
    /// unloading it changes nothing. Either may be null.
    /// </summary>
    public class PreloadedTexture : ILoadableTexture
    {
        private readonly TextureOrSprite texture;

        public PreloadedTexture(Texture texture)
        {
            this.texture = texture;
        }

        public PreloadedTexture(Sprite sprite)
        {
            this.texture = sprite;
        }

        public TextureOrSprite Texture
        {
            get { return texture; }
        }

        public bool IsLoaded
        {
            get { return true; }
        }

        public void Load()
        {
        }

        public void Unload()
        {
        }
    }
}
