/*
 * Displays one Facebook user as a coloured icon that can track a world object on screen and opens
 * that user's level popup when clicked. Initialize shows a default picture and requests the
 * profile picture when a URL exists. It colours the icon from a palette that advances with each
 * initialized icon, using a static colour shared by all icons. FollowWorldTransform stores a
 * target and offset; SetPositionOnWorldTransform, called by the owner, maps the target through the
 * game camera to screen space and into the given rect with the UI camera.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Services;
using Pelsara.Framework.Social.Facebook;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Activities;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Leveling.PlayerIcons
{
    [ExecuteInEditMode]
    public class PlayerIconGUI : MonoBehaviour, IItemGUI<FacebookUser>, IPointerClickHandler
    {
        /// <summary>
        /// Palette cycled across icons; it needs at least one entry, since the first use reads
        /// colors[0].
        /// </summary>
        [SerializeField] private Color[] colors;
        
        [SerializeField] private RawImage image;
        [SerializeField] private Texture defaultImage;
        [SerializeField] private Image[] colorizableImages;
        [SerializeField] private Image[] colorizableShadows;
        
        [SerializeField] private float darkenFactor = 0.5f;

        public FacebookUser User
        {
            get
            {
                return user;
            }
        }
        
        private FacebookUser user;
        /// <summary>
        /// Static, so successive icons take successive palette colours whichever list created them;
        /// default(Color) means the cycle has not started.
        /// </summary>
        private static Color currentColor;

        private Transform worldTransformToFollow;
        private Vector2 followOffset;

        void IItemGUI<FacebookUser>.Initialize(FacebookUser targetItem)
        {
            user = targetItem;
            
            // The default picture stays unless the profile picture callback replaces it.
            image.texture = defaultImage;
            
            if (targetItem != null && targetItem.PictureUrl != null)
            {
                targetItem.GetUserProfilePicture(SetImage);
            }
            
            if (currentColor == default(Color))
            {
                currentColor = colors[0];
            }
            
            SetColor(currentColor);
            
            // take next
            currentColor = colors.NextOrFirst(currentColor);
        }

        private void SetImage(Texture texture)
        {
            image.texture = texture;
        }

        private void SetColor(Color targetColor)
        {
            var i = 0;
            
            for (i = 0; i < colorizableImages.Length; i++)
            {
                colorizableImages[i].color = targetColor;
            }
            
            // darkened shadow color
            var shadowColor = targetColor;
            // Multiplying by 1 - darkenFactor scales all four channels, so alpha is restored next:
            // with the default 0.5, (0.8, 0.4, 0.2, 1) becomes (0.4, 0.2, 0.1, 1).
            shadowColor *= 1.0f - darkenFactor;
            shadowColor.a = targetColor.a;
            
            for (i = 0; i < colorizableShadows.Length; i++)
            {
                colorizableShadows[i].color = shadowColor;
            }
        }

        public void FollowWorldTransform(Transform worldTransform, Vector2 followOffset)
        {
            worldTransformToFollow = worldTransform;
            this.followOffset = followOffset;
        }

        public void SetPositionOnWorldTransform(RectTransform rectTransform)
        {
            // Icons with no target keep their current position.
            if (worldTransformToFollow == null)
            {
                return;
            }

            var worldPosition = worldTransformToFollow.position;

            var screenPosition = Services.CameraController.CurrentCamera.WorldToScreenPoint(worldPosition);
            
            Vector2 localPoint;
            // The screen point comes from the game camera, while the conversion into the rect uses
            // the window service's UI camera.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPosition,
                Services.WindowService.UICamera, out localPoint);

            // The offset is added in the rect's local units after conversion, so a spread of 50
            // moves the icon 50 local units up at any camera zoom.
            transform.localPosition = localPoint + followOffset;
        }

        /// <summary>
        /// The score is cast to a level index, so a user with score 3 opens the popup titled as
        /// level 4, and a score of 0 opens nothing.
        /// </summary>
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            // Show the popup associated with my level
            SingletonBehaviour<LevelNodePopupWindow>.Instance.Show((int) user.Score);
        }
    }
}
