/*
 * Slides a RectTransform in from and out to positions just beyond its parent's edges using
 * DOTween. On first initialization it records the current anchoredPosition as the resting position
 * and computes off-screen start and end points from the enter and exit settings; Show tweens to
 * rest, Hide tweens to the exit point and then parks the widget at the enter point, so the next
 * Show always arrives from the enter side.
 */
using System;
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.MTF.UI.Animation.Widgets
{
    [RequireComponent(typeof(RectTransform))]
    public class EnterExitWidget : AnimatedWidget, IOnWindowInitialized
    {
        public enum Direction
        {
            Left,
            Right,
            Top,
            Bottom
        }
        
        [Serializable]
        public struct TweenSettings
        {
            /// <summary>
            /// When set, CustomOutsideScreenPosition is used as the anchored position directly and
            /// Direction is not read.
            /// </summary>
            public bool UseCustomOutsideScreenPosition;

            [HideIf("UseCustomOutsideScreenPosition", true)]
            public Direction Direction;
            [HideIf("UseCustomOutsideScreenPosition", false)]
            public Vector2 CustomOutsideScreenPosition;
            
            public float Duration;
            public Ease Ease;
        }
        
        private bool isInitialized;
        private RectTransform rectTransform;
        private RectTransform parentRectTransform;
        private Vector2 enterScreenPosition;
        private Vector2 exitScreenPosition;
        private Vector2 normalScreenPosition;

        [SerializeField]
        private TweenSettings enter = new TweenSettings()
        {
            Direction = Direction.Right,
            Duration = 0.5f,
            Ease = Ease.OutBack
        };

        [SerializeField]
        private TweenSettings exit = new TweenSettings()
        {
            Direction = Direction.Left,
            Duration = 0.5f,
            Ease = Ease.InBack
        };
        
        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Later calls return early, so the resting position is the anchoredPosition at the
            // first call and stays fixed afterwards.
            if (isInitialized)
            {
                return;
            }

            rectTransform = GetComponent<RectTransform>();
            parentRectTransform = (RectTransform)rectTransform.parent;

            normalScreenPosition = rectTransform.anchoredPosition;
            enterScreenPosition = GetOutsideScreenPosition(enter);
            exitScreenPosition = GetOutsideScreenPosition(exit);

            isInitialized = true;
        }

        private Vector2 GetOutsideScreenPosition(TweenSettings tweenSettings)
        {
            if (tweenSettings.UseCustomOutsideScreenPosition)
            {
                return tweenSettings.CustomOutsideScreenPosition;
            }
            
            // Only the axis of the chosen direction is replaced; the other keeps its resting
            // value.
            var screenPosition = normalScreenPosition;
            
            switch (tweenSettings.Direction)
            {
                case Direction.Left:
                    screenPosition.x = -parentRectTransform.rect.width * Mathf.Max(rectTransform.anchorMin.x, rectTransform.anchorMax.x) - (1 - rectTransform.pivot.x) * rectTransform.sizeDelta.x;
                    break;
                case Direction.Right:
                    // Example: parent 1000 wide, both anchors at 0.5, pivot 0.5, sizeDelta.x 200
                    // gives 1000 × 0.5 + 0.5 × 200 = 600, putting the pivot 100 past the right
                    // edge so the widget's left edge sits on it; Left gives −600 the same way.
                    // sizeDelta is the full size only when the anchors meet at one point.
                    screenPosition.x = parentRectTransform.rect.width * (1 - Mathf.Min(rectTransform.anchorMin.x, rectTransform.anchorMax.x)) + (rectTransform.pivot.x) * rectTransform.sizeDelta.x;
                    break;
                case Direction.Bottom:
                    screenPosition.y = -parentRectTransform.rect.height * Mathf.Max(rectTransform.anchorMin.y, rectTransform.anchorMax.y) - (1 - rectTransform.pivot.y) * rectTransform.sizeDelta.y;
                    break;
                case Direction.Top:
                    screenPosition.y = parentRectTransform.rect.height * (1 - Mathf.Min(rectTransform.anchorMin.y, rectTransform.anchorMax.y)) + (rectTransform.pivot.y) * rectTransform.sizeDelta.y;
                    break;
                default:
                    throw new ArgumentException("Unknown direction: " + tweenSettings);
            }
            return screenPosition;
        }
        
        public override void Show(Action onCompleteCallback)
        {
            rectTransform.gameObject.SetActive(true);
            // Killing running tweens first means a Show interrupting a Hide takes over from the
            // current position; the killed tween's OnComplete does not run.
            rectTransform.DOKill();
            rectTransform
                .DOAnchorPos(normalScreenPosition, enter.Duration)
                .SetEase(enter.Ease)
                .OnComplete(() => onCompleteCallback());
        }

        public override void Hide(bool instant, Action onCompleteCallback)
        {
            // Hide may run before the window initialization callback, so it initializes on demand.
            Initialize();
            rectTransform.DOKill();
            
            if (instant)
            {
                // Instant hides skip the exit point and park at the enter point, ready for the
                // next Show.
                rectTransform.anchoredPosition = enterScreenPosition;
                onCompleteCallback();
            }
            else
            {
                rectTransform
                    .DOAnchorPos(exitScreenPosition, exit.Duration)
                    .SetEase(exit.Ease)
                    .OnComplete(() =>
                        {
                            rectTransform.anchoredPosition = enterScreenPosition;
                            onCompleteCallback();
                        }
                    );
            }
        }
        
        private void OnValidate()
        {
            // Runs only in play mode after initialization, when the editor changes settings, so
            // the outside positions follow the new values.
            if (!Application.isPlaying || !isInitialized)
            {
                return;
            }
            
            enterScreenPosition = GetOutsideScreenPosition(enter);
            exitScreenPosition = GetOutsideScreenPosition(exit);

            if (!gameObject.activeInHierarchy)
            {
                // While inactive, the widget is moved to the freshly computed exit point.
                rectTransform.anchoredPosition = exitScreenPosition;
            }
        }
    }
}
