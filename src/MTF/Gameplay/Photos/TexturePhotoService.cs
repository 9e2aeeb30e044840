/*
 * Takes screenshots of the game view. A dedicated photo camera, matched to the main camera,
 * renders into an offscreen render texture that was sized to the screen in Awake. A pixel
 * rectangle of that render is then copied into a new Texture2D. The previously active render
 * texture is restored afterwards, and the caller receives the new texture.
 */
using UnityEngine;
using Pelsara.MTF.General;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;

namespace Pelsara.MTF.Gameplay.Photos
{
    /// <summary>
    /// Saves images into Texture2D's. Based on camera.
    /// </summary>
    [TweakableClass("General")]
    public class TexturePhotoService : SingletonBehaviour<TexturePhotoService>
    {
        [SerializeField] UnityEngine.Camera photoCamera;

        RenderTexture renderTexture;

        protected override void Awake()
        {
            base.Awake();
            // Uses a 16-bit depth buffer. The size is fixed here, so later screen size changes
            // only produce the warning in MakePhoto.
            renderTexture = new RenderTexture(Screen.width, Screen.height, 16);
            photoCamera.targetTexture = renderTexture;
        }

        /// <param name="screenRect">Rect in pixels to use as screen shot.</param>
        public Texture2D MakePhoto(Rect screenRect)
        {
            RenderTexture activeRenderTexture = RenderTexture.active;
            RenderTexture.active = renderTexture;

            var mainCamera = Services.CameraController.AspectCamera.Camera;

            // The photo camera takes the main camera's settings and pose so the shot matches what
            // the player sees.
            photoCamera.CopyFrom(mainCamera);
            photoCamera.transform.position = mainCamera.transform.position;
            photoCamera.transform.rotation = mainCamera.transform.rotation;

            if (renderTexture.width != Screen.width || renderTexture.height != Screen.height)
            {
                Debug.LogWarning("renderTexture no longer matches screen (width/position)");
            }

            // Set again after CopyFrom so rendering goes to renderTexture whatever target the copy
            // carried.
            photoCamera.targetTexture = renderTexture;
            photoCamera.Render();

            var photoWidth = Mathf.RoundToInt(screenRect.width);
            var photoHeight = Mathf.RoundToInt(screenRect.height);

            var photo = new Texture2D(photoWidth, photoHeight);
            // ReadPixels reads from the active render texture with rounded coordinates. For
            // example, a rect at (10.4, 20.6) sized 100.4 by 50 reads a 100 by 50 block from (10,
            // 21). Apply then uploads the pixels.
            photo.ReadPixels(new Rect(Mathf.RoundToInt(screenRect.x), Mathf.RoundToInt(screenRect.y), photoWidth, photoHeight), 0, 0, false);
            photo.Apply();

            RenderTexture.active = activeRenderTexture;
            return photo;
        }
    }
}
