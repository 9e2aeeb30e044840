using System;
using DG.Tweening;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF
{
    /// <summary>
    /// Covers the whole screen with a colour (white unless given) that fades in and out; its
    /// window is open while any of it shows.
    /// </summary>
    public class FullScreenFade : SingletonWindow<FullScreenFade>
    {
        private const float DEFAULT_DURATION = 0.5f;

        [SerializeField]
        private Image image;

        protected override void OnWindowInitialized()
        {
            image.color = new Color(1f, 1f, 1f, 0f);
        }

        public Tween FadeIn(float duration)
        {
            return FadeIn(duration, Color.white);
        }

        /// <summary>
        /// With blockInput the cover takes the taps meant for what is under it.
        /// </summary>
        public Tween FadeIn(float duration, Color color, bool blockInput = false)
        {
            Window.Open();
            color.a = image.color.a;
            image.color = color;
            image.raycastTarget = blockInput;
            return image.DOFade(1f, duration);
        }

        public Tween FadeOut(float duration)
        {
            return image.DOFade(0f, duration).OnComplete(() => Window.Close());
        }

        /// <summary>
        /// Fades in, calls onFadedIn while the screen is covered, waits holdDuration and fades
        /// out again.
        /// </summary>
        public Sequence FadeInOut(float fadeDuration, float holdDuration, Action onFadedIn, bool blockInput = false)
        {
            Sequence sequence = DOTween.Sequence();
            sequence.Append(FadeIn(fadeDuration, Color.white, blockInput));
            sequence.AppendCallback(() => onFadedIn());
            sequence.AppendInterval(holdDuration);
            sequence.AppendCallback(() => FadeOut(fadeDuration));
            return sequence;
        }

        public Sequence FadeInOut(Action onFadedIn)
        {
            return FadeInOut(DEFAULT_DURATION, DEFAULT_DURATION, onFadedIn);
        }
    }
}
