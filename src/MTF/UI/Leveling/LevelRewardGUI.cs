/*
 * Shows one level-unlockable reward as an image inside a window and pops it in with a scale tween.
 * Initialize stores the item and sets its texture. The window then gathers that texture for
 * loading and reapplies it once loading is done, which also starts the animation; hiding clears
 * both the item and the image. The load and loaded hooks do nothing while no item is set.
 */
using DG.Tweening;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pelsara.MTF.UI.WindowManager;
using Pelsara.MTF.Unlocking;

namespace Pelsara.MTF.UI.Leveling
{
    public class LevelRewardGUI : MonoBehaviour, IItemGUI<ILevelUnlockable>, IOnWindowGetLoadables, IOnWindowLoaded, IOnWindowHidden
    {
        [SerializeField] private RawImage image;

        [SerializeField] private float animationTime = 0.3f;
        [SerializeField] private float maxAnimationDelay = 0.15f;

        protected ILevelUnlockable unlockable;

        public void Initialize(ILevelUnlockable targetItem)
        {
            unlockable = targetItem;
            // Set here and again in OnWindowLoaded, after the window's load batch has run.
            image.texture = targetItem.GUITexture.Texture;
        }

        void IOnWindowGetLoadables.OnGetLoadables(LoadBatch loadBatch)
        {
            if (unlockable == null)
            {
                return;
            }
            
            loadBatch.Add(unlockable.GUITexture);
        }

        void IOnWindowLoaded.OnWindowLoaded()
        {
            if (unlockable == null)
            {
                return;
            }
            
            image.texture = unlockable.GUITexture.Texture;

            PlayShowAnimations();
        }
        
        void IOnWindowHidden.OnWindowHidden()
        {
            unlockable = null;
            image.texture = null;
        }

        private void PlayShowAnimations()
        {
            PlayShowAnimation(transform);
        }

        private void PlayShowAnimation(Transform target)
        {
            // The current scale becomes the tween's target, so the object should be at its resting
            // scale when this starts.
            var targetScale = target.localScale;

            target.localScale = Vector3.zero;

            // Each reward gets its own random delay between 0 and maxAnimationDelay (0.15 s by
            // default), so items do not pop in together.
            var startDelay = Random.Range(0.0f, maxAnimationDelay);
        
            target.DOScale(targetScale, animationTime).SetDelay(startDelay).SetEase(Ease.OutBack);
        }
    }
}
