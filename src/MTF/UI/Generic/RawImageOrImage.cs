using DG.Tweening;
using Pelsara.Framework.ResourceAssets.Loading;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// Shows a picture in the Image or the RawImage of its object, whichever it has: a sprite in
    /// an Image, a texture in a RawImage. An object with neither gets a RawImage.
    /// </summary>
    public class RawImageOrImage : MonoBehaviour
    {
        private Graphic graphic;

        private Graphic Graphic
        {
            get
            {
                if (graphic == null)
                {
                    graphic = GetComponent<Graphic>();
                    if (graphic == null)
                    {
                        graphic = gameObject.AddComponent<RawImage>();
                    }
                }
                return graphic;
            }
        }

        public TextureOrSprite TextureOrSprite
        {
            set
            {
                Image image = Graphic as Image;
                if (image != null)
                {
                    image.sprite = value.Sprite;
                }
                else
                {
                    ((RawImage)Graphic).texture = value.Texture;
                }
            }
        }

        public Tweener DOFade(float endValue, float duration)
        {
            return Graphic.DOFade(endValue, duration);
        }
    }
}
