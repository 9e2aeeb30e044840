/*
 * Sizes the two side panels of a frame so they fill the space beside a content area whose width
 * follows its height at a fixed aspect ratio. It runs in the editor as well as in play mode,
 * recomputes every frame, and does nothing until both side transforms are assigned.
 */
using UnityEngine;

namespace Pelsara.MTF.UI.Memories
{
    [ExecuteInEditMode]
    public class FrameSizeUpdater : MonoBehaviour
    {
        [SerializeField]
        private RectTransform leftTransform;
        
        [SerializeField]
        private RectTransform rightTransform;
        
        private RectTransform rectTransform;
        private RectTransform parentRectTransform;
        
        [SerializeField]
        private float aspectRatio = 1.33333f;
        
        [SerializeField]
        private int minimumSpaceAtSide = 10;

        private void OnEnable()
        {
            rectTransform = (RectTransform) transform;
            parentRectTransform = (RectTransform) transform.parent;
            Update();
        }
        
        private void Update()
        {
            if (leftTransform == null)
            {
                return;
            }
            
            if (rightTransform == null)
            {
                return;
            }
            
            Rect rect = rectTransform.rect;
            Rect parentRect = parentRectTransform.rect;
            
            // Width is capped so each side keeps at least minimumSpaceAtSide. With height 600,
            // ratio 1.33333 and parent width 1000, the width is about 800 and each side gets about
            // 100.
            float newWidth = rect.height * aspectRatio;
            float maxWidth = parentRect.width - 2 * minimumSpaceAtSide;

            // Only the local copy of the rect changes; this object's own size is not written.
            rect.width = Mathf.Min(newWidth, maxWidth);

            float sideWidth = (parentRect.width - rect.width) / 2f;
            
            Vector2 leftRectSizeDelta = leftTransform.sizeDelta;
            leftRectSizeDelta.x = sideWidth;
            leftTransform.sizeDelta = leftRectSizeDelta;
            
            Vector2 rightRectSizeDelta = rightTransform.sizeDelta;
            rightRectSizeDelta.x = sideWidth;
            rightTransform.sizeDelta = rightRectSizeDelta;
        }
    }
}
