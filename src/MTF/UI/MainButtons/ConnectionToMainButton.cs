/*
 * Stretches a line image each frame from this object toward the main-screen button for the same
 * stat, leaving a gap of distanceFromOrigin at this object's pivot. The target is looked up by
 * stat type through the MainButtonsWindow singleton. Nothing happens while that window is missing
 * or inactive, or while it has no button for the stat. If an icon button is assigned, the gap is
 * multiplied by that button's current scale.
 */
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.MainButtons
{
    [RequireComponent(typeof(RectTransform))]
    public class ConnectionToMainButton : MonoBehaviour
    {
        [SerializeField]
        private StatType statType;
        
        [SerializeField]
        private Image image;
        
        [SerializeField]
        private float distanceFromOrigin;
        
        [SerializeField]
        private GenericButtonSubprefab button;

        /// <summary>
        /// LateUpdate runs after every Update, so target movement made in Update during this frame
        /// is picked up.
        /// </summary>
        private void LateUpdate()
        {
            UpdateConnection();
        }

        private void UpdateConnection()
        {
            if (MainButtonsWindow.Instance == null) return;
            if (!MainButtonsWindow.Instance.gameObject.activeInHierarchy) return;
            
            Transform mainButtonsTransform = MainButtonsWindow.Instance.RoomWindowButtonGUIs.GetButtonTransform(statType);
            
            if (mainButtonsTransform == null) return;

            RectTransform thisRectTransform = (RectTransform) transform;
            thisRectTransform.pivot = new Vector2(0, 0f);

            RectTransform connectionRectTransform = image.rectTransform;
            // The pivot is at the bottom centre and the anchors are at the parent's lower-left
            // corner. Together with this object's bottom-left pivot, this measures
            // anchoredPosition from the origin and lets the image grow from its base toward the
            // target.
            connectionRectTransform.pivot = new Vector2(0.5f, 0f);
            connectionRectTransform.anchorMin = Vector2.zero;
            connectionRectTransform.anchorMax = Vector2.zero;
            
            Vector2 direction = thisRectTransform.ToLocalPosition(mainButtonsTransform);
            
            float scaledDistanceFromOrigin = distanceFromOrigin;

            if (button != null)
            {
                IconGenericButton iconGenericButton = button.Instance as IconGenericButton;
                if (iconGenericButton != null)
                {
                    scaledDistanceFromOrigin *= iconGenericButton.CurrentScale;
                }
            }
            
            connectionRectTransform.anchoredPosition = direction.normalized * scaledDistanceFromOrigin;
            // Atan2(-x, y) gives the angle from straight up. For a target in direction (1, 0), the
            // angle is -90 degrees, which turns the image's up axis to point right.
            connectionRectTransform.localRotation = Quaternion.Euler(0, 0, Mathf.Rad2Deg * (Mathf.Atan2(-direction.x, direction.y)));
            // Width comes from the sprite and height is the distance left after the gap. For a
            // target 200 units away with a 30-unit gap, the line is 170 units long.
            connectionRectTransform.sizeDelta = new Vector2(image.sprite.rect.width, direction.magnitude - scaledDistanceFromOrigin);
        }

        private void OnValidate()
        {
            RectTransform thisRectTransform = (RectTransform) transform;
            thisRectTransform.pivot = new Vector2(0, 0f);
            
            if (image == null)
            {
                Debug.LogError("Image not assigned", this);
                return;
            }

            if (image.transform.parent != transform)
            {
                Debug.LogError("Image needs to be a child of this object", this);
            }
        }
    }
}
