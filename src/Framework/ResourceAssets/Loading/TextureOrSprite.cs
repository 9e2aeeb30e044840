using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Loading
{
    /// <summary>
    /// A loaded image that is either a texture or a sprite; it converts to whichever the receiving
    /// component takes. A null texture or sprite converts to null.
    /// </summary>
    public class TextureOrSprite
    {
        private readonly Texture texture;
        private Sprite sprite;

        private TextureOrSprite(Texture texture, Sprite sprite)
        {
            this.texture = texture;
            this.sprite = sprite;
        }

        public Texture Texture
        {
            get { return texture != null ? texture : sprite.texture; }
        }

        /// <summary>
        /// A texture is wrapped in a sprite covering all of it, made once.
        /// </summary>
        public Sprite Sprite
        {
            get
            {
                if (sprite == null)
                {
                    Texture2D texture2D = (Texture2D)texture;
                    sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                }
                return sprite;
            }
        }

        public static implicit operator TextureOrSprite(Texture texture)
        {
            return texture == null ? null : new TextureOrSprite(texture, null);
        }

        public static implicit operator TextureOrSprite(Sprite sprite)
        {
            return sprite == null ? null : new TextureOrSprite(null, sprite);
        }

        public static implicit operator Texture(TextureOrSprite textureOrSprite)
        {
            return textureOrSprite == null ? null : textureOrSprite.Texture;
        }

        public static implicit operator Sprite(TextureOrSprite textureOrSprite)
        {
            return textureOrSprite == null ? null : textureOrSprite.Sprite;
        }
    }
}
