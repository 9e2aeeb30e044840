using UnityEngine;

namespace Pelsara.Framework.Utilities
{
    public static class RectTransformScreenExtensions
    {
        /// <summary>
        /// The area the rect covers on screen, in pixels from the bottom left, as its canvas shows
        /// it.
        /// </summary>
        public static Rect RectTransformToScreenRect(this RectTransform rectTransform)
        {
            Canvas canvas = rectTransform.GetComponentInParent<Canvas>();
            UnityEngine.Camera camera = canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            Rect rect = rectTransform.rect;
            Vector2 min = RectTransformUtility.WorldToScreenPoint(camera, rectTransform.TransformPoint(rect.min));
            Vector2 max = RectTransformUtility.WorldToScreenPoint(camera, rectTransform.TransformPoint(rect.max));
            return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }
    }
}
