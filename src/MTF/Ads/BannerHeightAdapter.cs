/*
 * Keeps a UI panel clear of the top banner ad. It polls the ads service each frame for whether a
 * banner is visible and how tall it is, and also watches the screen size. When any of these
 * changes, it first restores the panel's anchored position and size, which were captured at Start.
 * If a banner is visible, it then moves the panel down by the banner height converted into
 * parent-local units, and it also shrinks panels that stretch vertically. On destroy the panel is
 * put back to its captured layout.
 */
using Pelsara.Framework.Services;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.Ads
{
    [RequireComponent(typeof(RectTransform))]
    public class BannerHeightAdapter : MonoBehaviour
    {
        private bool lastIsBannerVisible = false;
        /// <summary>
        /// Starts at -1 so it differs from any non-negative banner height, which makes the first
        /// frame after the ads service is ready apply a layout.
        /// </summary>
        private float lastBannerHeight = -1;
        /// <summary>
        /// Baseline layout captured in Start; every UpdateHeight restores it before offsetting, so
        /// repeated updates never stack offsets.
        /// </summary>
        private Vector2 anchoredPosition;
        private Vector2 sizeDelta;
        private int lastScreenWidth;
        private int lastScreenHeight;

        private RectTransform rectTransform;
        private CanvasScaler canvasScaler;
        private Canvas canvas;

        private void Start()
        {
            rectTransform = GetComponent<RectTransform>();
            // Requires a CanvasScaler on this object or an ancestor; its Canvas supplies the
            // camera used for the height conversion.
            canvasScaler = GetComponentInParent<CanvasScaler>();
            canvas = canvasScaler.GetComponent<Canvas>();

            anchoredPosition = rectTransform.anchoredPosition;
            sizeDelta = rectTransform.sizeDelta;
        }

        private void Update()
        {
            // Until the service is ready the cached values stay untouched, so the first ready
            // frame is compared against the initial defaults.
            if (!Services.References.AdsService.IsReady)
                return;

            bool visible = Services.AdsService.Banners.IsVisible;
            float bannerHeight = Services.AdsService.Banners.BannerHeight;
            int width = Screen.width;
            int height = Screen.height;

            // Screen size is tracked too because the same pixel height maps to a different local
            // height after a resolution or orientation change.
            if (visible != lastIsBannerVisible || lastBannerHeight != bannerHeight ||
                lastScreenWidth != width || lastScreenHeight != height)
            {
                lastIsBannerVisible = visible;
                lastBannerHeight = bannerHeight;
                lastScreenWidth = width;
                lastScreenHeight = height;

                UpdateHeight(visible);
            }
        }

        private void UpdateHeight(bool enable)
        {
            // Unity's overloaded equality makes this true once the component is destroyed, which
            // matters because OnDestroy calls this method.
            if (this == null || rectTransform == null)
                return;

            // First reset to default values.
            rectTransform.anchoredPosition = anchoredPosition;
            rectTransform.sizeDelta = sizeDelta;

            if (!enable)
                return;

            // Get banner height in the local space of the parent.
            float bannerHeight = ConvertScreenHeightToLocalHeight(Services.AdsService.Banners.BannerHeight);

            // Stretched means the vertical anchors span the whole parent, so the size must shrink
            // as well as move.
            bool stretched = rectTransform.anchorMin.y == 0 && rectTransform.anchorMax.y == 1;

            // For a stretched panel, shifting by height times pivot.y keeps the top edge just below the banner: with
            // pivot 0.5 and a 100-unit banner the centre drops 50 while the size shrinks 100.
            // A fixed-height panel is shifted by the whole banner height.
            rectTransform.anchoredPosition = new Vector2(anchoredPosition.x, anchoredPosition.y - (stretched ? bannerHeight * rectTransform.pivot.y : bannerHeight));

            // A fixed-height panel keeps its size and is only moved down.
            if (stretched)
                rectTransform.sizeDelta = new Vector2(sizeDelta.x, sizeDelta.y - bannerHeight);
        }

        /// <summary>
        /// Maps screen points (0,0) and (0,h) into the parent's local space and subtracts their y
        /// values; with a canvas scale factor of 2, an 80-pixel banner becomes 40 local units.
        /// </summary>
        private float ConvertScreenHeightToLocalHeight(float bannerHeight)
        {
            Vector2 lowerLeft;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform.parent as RectTransform, new Vector2(0, 0), canvas.worldCamera, out lowerLeft);

            Vector2 upperRight;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform.parent as RectTransform, new Vector2(0, bannerHeight), canvas.worldCamera, out upperRight);

            bannerHeight = upperRight.y - lowerLeft.y;

            return bannerHeight;
        }

        private void OnDestroy()
        {
            // Passing false restores the baseline and returns before any offset is applied.
            UpdateHeight(false);
        }
    }
}
