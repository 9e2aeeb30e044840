// Stand-in for UnityEngine.UI.Image, RawImage and Text (UI visuals as state: sprite, fill, texture, text).
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField]
        private Sprite m_Sprite;
        [SerializeField]
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        // The rect takes the sprite's pixel size.
        public override void SetNativeSize()
        {
            if (m_Sprite != null)
            {
                rectTransform.anchorMax = rectTransform.anchorMin;
                // This uses the raw pixel size. Unity divides it by the sprite's pixels per unit
                // over the canvas reference, so the two agree only when those values are equal.
                rectTransform.sizeDelta = m_Sprite.rect.size;
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField]
        private string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }
}
