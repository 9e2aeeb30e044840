/*
 * Describes one photo saved as a JPG file. Its display name and file name are serialized with the
 * photo list, while the texture lives only in memory. It writes and reads its bytes through
 * PhotoStorageService. The loading system fills the texture through Load and frees it through
 * Unload, and the Texture property falls back to an immediate load when read while unloaded.
 */
using System.IO;
using Pelsara.Framework.ResourceAssets;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Photos
{
    /// <summary>
    /// File stored on disk. Can load image.
    /// </summary>
    public class StoredPhoto : ILoadableTexture, ILoadable
    {
        /// <summary>
        /// JPG quality on Unity's 1 to 100 scale, used when encoding.
        /// </summary>
        const int JPG_COMPRESSION = 95;

        [SerializeField] string name;

        /// <summary>
        /// filename without extension.
        /// </summary>
        [SerializeField] string filenameNoExtension;
        [SerializeField] string extension;

        /// <summary>
        /// Read only pls. Otherwise this wont be saved on disk.
        /// </summary>
        [System.NonSerialized] Texture2D texture;

        public StoredPhoto(string name, string filenameNoExtension, Texture2D texture)
        {
            this.name = name;
            this.filenameNoExtension = filenameNoExtension;
            this.texture = texture;
            // The extension is fixed to .jpg here, matching the encoding in GetTextureData.
            this.extension = ".jpg";
        }

        public string FilenameNoExtension
        {
            get { return filenameNoExtension; }
        }

        public string FileName
        {
            get { return filenameNoExtension + extension; }
        }

        public string FilePath
        {
            get { return Path.Combine(Singleton<PhotoStorageService>.Instance.BaseDataPath, FileName); }
        }

        public void Save()
        {
            Singleton<PhotoStorageService>.Instance.SaveData(this);
        }

        public byte[] GetTextureData()
        {
            // Requires a loaded texture; the bytes are encoded afresh on each call.
            return texture.EncodeToJPG(JPG_COMPRESSION);
        }

        public void UpdateTexture(Texture2D texture)
        {
            // Assigning the same texture again keeps it alive; a different one destroys the
            // previous texture to free its memory.
            if (this.texture == texture)
            {
                return;
            }

            if (this.texture != null)
            {
                GameObject.Destroy(this.texture);
            }

            this.texture = texture;
        }

        #region ILoadable

        void ILoadable.Load()
        {
            // The 2x2 size does not last, because LoadImage resizes the texture to the decoded
            // image.
            texture = new Texture2D(2, 2);

            var textureData = Singleton<PhotoStorageService>.Instance.LoadData(this);
            texture.LoadImage(textureData);
        }

        void ILoadable.Unload()
        {
            if (texture != null)
            {
                GameObject.Destroy(texture);
            }
            texture = null;
        }

        public bool IsLoaded
        {
            get { return texture != null; }
        }

        public TextureOrSprite Texture
        {
            get 
            {
                if (texture != null)
                {
                    return texture;
                }
                else
                {
                    Debug.LogWarning("Texture should have been loaded through loading system!");
                    // Loads synchronously on access so callers still get a texture.
                    this.LoadInstantly();
                    return texture;
                }
            }
        }

        public override string ToString()
        {
            return "StoredPhoto: " + name + " (" + filenameNoExtension + ")";
        }
        #endregion
    }
}
