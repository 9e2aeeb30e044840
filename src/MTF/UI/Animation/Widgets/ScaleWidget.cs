/*
 * Pops a transform in and out by tweening its uniform scale between 0 and 1 with configurable ease
 * and duration.
 */
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.MTF.UI.Animation.Widgets
{    
    public class ScaleWidget : AnimatedWidget
    {	
		[SerializeField]
		private float duration = 0.2f;

		[SerializeField]
		private Ease easeShow = DG.Tweening.Ease.OutBack;

		[SerializeField]
		private Ease easeHide = DG.Tweening.Ease.InBack;

        public override void Hide(bool instant, System.Action onCompleteCallback)
        {
            transform.DOKill();
            
            if (!instant)
            {
                transform
                    .DOScale(0, duration)
                    .SetEase(easeHide)
                    .OnComplete(() => onCompleteCallback());
            }
            else
            {
                // Only the instant path also deactivates the object; an animated hide ends at
                // scale 0 but stays active.
                transform.localScale = new Vector3(0f, 0f, 0f);
                gameObject.SetActive(false);
                onCompleteCallback();
            }
        }

        public override void Show(System.Action onCompleteCallback)
        {
            transform.DOKill();
            
            // Resetting to scale 0 and activating before the tween makes every Show grow from
            // nothing, even when it interrupts a hide halfway.
            transform.localScale = new Vector3(0f, 0f, 0f);
            gameObject.SetActive(true);
            transform
                .DOScale(1, duration)
                .SetEase(easeShow)
                .OnComplete(() => onCompleteCallback());
        }
    }
}
