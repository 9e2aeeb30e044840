/*
 * Shows and hides by fading a CanvasGroup's alpha with DOTween over a fixed duration; it never
 * changes the object's active state.
 */
using System;
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.MTF.UI.Animation.Widgets
{   
    public class FadeWidget : AnimatedWidget, IOnWindowInitialized
    {
        [SerializeField]
        private CanvasGroup graphics;
        [SerializeField]
        private float duration = 0.5F;
        
        public override  void Hide(bool instant, Action onCompleteCallback)
        {
            // Kills any running fade so a new one starts from the current alpha without a
            // competing tween.
            graphics.DOKill();
            if (!instant)
            {
                graphics
                    .DOFade(0f, duration)
                    .OnComplete(() => onCompleteCallback());
            }
            else
            {
                graphics.alpha = 0f;
                onCompleteCallback();
            }
        }
        
        public override void Show(Action onCompleteCallback)
        {
            graphics.DOKill();
            graphics
                .DOFade(1, duration)
                .OnComplete(() => onCompleteCallback());
        }

        public void OnWindowInitialized(Window window)
        {
            if (graphics == null)
            {
                // Without an assigned group one is added at initialization, which has to come
                // before any Show or Hide.
                graphics = gameObject.AddComponent<CanvasGroup>();
            }
        }
    }
}
