/*
 * Shows a pooled floating score label. Initialize sets the text, places the label over a world
 * position on a UI canvas and plays an animation that ends by despawning it. OnPool caches the
 * RectTransform and the original scale once. OnSpawn restores that scale, so each reuse starts
 * from it after the last animation shrank it. OnPool must run before Initialize, because
 * positioning uses the cached RectTransform.
 */
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Generic;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.UI.Minigames
{
    public class ScorePopup : MonoBehaviour, IOnPool, IOnSpawn
    {
        [SerializeField] private AnimationCurve scaleCurve = null;
        [SerializeField] private StyledText scoreText = null;

        /// <summary>
        /// One static reference shared by all popups, used only to get the UI camera.
        /// </summary>
        private static ServiceReference<IWindowService> windowService = null;

        private RectTransform canvasRectTransform = null;
        private RectTransform rectTransform = null;
        private Vector3 startScale = default(Vector3);

        void IOnPool.OnPool()
        {
            this.rectTransform = this.GetComponent<RectTransform>();
            this.startScale = this.transform.localScale;
        }

        public void Initialize(Vector3 worldSpacePosition, UnityEngine.Camera gameCamera, RectTransform canvasRectTransform, int score)
        {
            this.scoreText.Text = score.ToString();
            this.SetPosition(worldSpacePosition, gameCamera, canvasRectTransform);
            this.Animate();
        }

        private void Animate()
        {
            Sequence sequence = DOTween.Sequence();
            // The label grows to double size over 0.5 seconds along the curve, then shrinks to
            // 0.01 over 0.2 seconds. Despawn comes at 0.7 seconds.
            sequence.Append(this.transform.DOScale(Vector3.one * 2f, 0.5f).SetEase(this.scaleCurve));
            sequence.Append(this.transform.DOScale(Vector3.one * 0.01f, 0.2f).SetEase(Ease.InSine));
            // Join makes the rise run alongside the shrink. The target Y is taken from the
            // position when the sequence is built, 10 world units above it.
            sequence.Join(this.transform.DOMoveY(this.transform.position.y + 10f, 0.2f).SetEase(Ease.InSine));
            sequence.AppendCallback(delegate
            {
                SimplePool.Despawn<ScorePopup>(this);
            });
            sequence.Play();
        }

        private void SetPosition(Vector3 position, UnityEngine.Camera gameCamera, RectTransform canvasRectTransform)
        {
            Vector2 localPoint;
            // The world point goes to screen space through the game camera and then to the
            // canvas's local space through the UI camera. This works even when the two cameras
            // differ.
            Vector2 screenPoint = gameCamera.WorldToScreenPoint(position);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRectTransform, screenPoint, windowService.Reference.UICamera, out localPoint);
            this.rectTransform.localPosition = localPoint;
        }

        void IOnSpawn.OnSpawn()
        {
            this.transform.localScale = this.startScale;
        }
    }
}
