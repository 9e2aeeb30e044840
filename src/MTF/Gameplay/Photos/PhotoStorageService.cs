/*
 * Keeps a persisted list of StoredPhoto records together with the JPG files they point to in the
 * app's persistent data folder. The list is saved under one SaveFile key on every add or remove,
 * and it is read back into this instance when the singleton is created. Image bytes go through
 * SaveData, LoadData and DeleteData, which StoredPhoto calls on itself. StorePhoto adds or updates
 * a record by file name and then writes its bytes to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pelsara.MTF.General;
using Pelsara.MTF.Raygun;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Photos
{
    /// <summary>
    /// Service to save a list of StoredPhotos. Like photoAlbum.
    /// </summary>
    public class PhotoStorageService : Singleton<PhotoStorageService>, IRaygunAddCustomData
    {
        const string SAVE_KEY = "PhotoStorageData";

        [SerializeField] List<StoredPhoto> storedPhotoCollection = new List<StoredPhoto>();

        public string BaseDataPath
        {
            get { return Application.persistentDataPath; }
        }


        public IList<StoredPhoto> StoredPhotoCollection
        {
            get { return storedPhotoCollection; }
        }

        private void AddStoredPhoto(StoredPhoto storedPhoto)
        {
            storedPhotoCollection.Add(storedPhoto);
            SaveFile.SetObject(SAVE_KEY, this);
        }

        private void RemoveStoredPhoto(StoredPhoto storedPhoto)
        {
            storedPhotoCollection.Remove(storedPhoto);
            SaveFile.SetObject(SAVE_KEY, this);
        }

        protected override void OnCreated()
        {
            PhotoStorageService photoStorageService = this;
            // Deserializes the saved record list into this existing instance through the ref
            // parameter.
            SaveFile.GetObject(SAVE_KEY, ref photoStorageService);
        }

        /// <summary>
        /// Returns null if no photo is found.
        /// </summary>
        public StoredPhoto FindStoredPhotoWithFilename(string filenameNoExtension)
        {
            // Linear scan that returns the first record whose file name matches exactly; file
            // names act as the key.
            for (int i = 0; i < storedPhotoCollection.Count; ++i)
            {
                if(storedPhotoCollection[i].FilenameNoExtension == filenameNoExtension)
                {
                    return storedPhotoCollection[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Create if there's no photo with this name. Else it is overriden.
        /// </summary>
        public StoredPhoto StorePhoto(Texture2D texture, string name, string filenameNoExtension)
        {
            // An existing record keeps its display name and only its texture is replaced, so the
            // record list is not re-saved in that branch.
            StoredPhoto storedPhoto = FindStoredPhotoWithFilename(filenameNoExtension);

            if(storedPhoto == null)
            {
                storedPhoto = new StoredPhoto(name, filenameNoExtension, texture);
                AddStoredPhoto(storedPhoto);                
            }
            else
            {
                storedPhoto.UpdateTexture(texture);
            }

            // Writes the JPG in both branches, overwriting any earlier file with the same name.
            storedPhoto.Save();
            return storedPhoto;
        }

        public void SaveData(StoredPhoto storedPhoto)
        {
            var path = BaseDataPath + "/" + storedPhoto.FileName;

            try
            {
                // File errors are only logged, so a failed write leaves the record listed without
                // an up-to-date file.
                File.WriteAllBytes(path, storedPhoto.GetTextureData());
            }
            catch(Exception e)
            {
                Debug.LogError(e.Message);
            }
        }

        public byte[] LoadData(StoredPhoto storedPhoto)
        {
            var path = BaseDataPath + "/" + storedPhoto.FileName;
            byte[] data = null;
            
            try
            {
                data = File.ReadAllBytes(path);

            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }

            // Null when reading failed, since the exception is only logged.
            return data;
        }


        public void DeleteData(StoredPhoto storedPhoto)
        {
            var path = BaseDataPath + "/" + storedPhoto.FileName;
            try
            {
                File.Delete(path);

            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }

            // The record is removed and the list saved even when deleting the file failed.
            RemoveStoredPhoto(storedPhoto);
        }

        void IRaygunAddCustomData.AddCustomData(Dictionary<string, string> customData)
        {
            // Attaches the serialized record list to the crash report data; Dictionary.Add throws
            // if this key is already present.
            customData.Add(SAVE_KEY, SaveFile.GetSerializedObject(this));
        }
    }
}
