/*
 * Show opens the Floater window and spawns a pooled copy of the hidden template under it. It
 * tweens the copy upward while fading it out, then returns it to the pool when the fade ends.
 */
using DG.Tweening;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.UI.Floaters
{
    /// <summary>
    /// Shows short messages in the Floater overlay that rise and fade away.
    /// </summary>
    [ServiceInterface]
    public class FloaterService : AutoRegisterService<FloaterService>
    {
        private const float DURATION = 1.5f;
        private const float RISE = 100f;

        [SerializeField]
        private StyledText floaterTemplate;

        protected override void Awake()
        {
            base.Awake();
            // Hidden so the template itself never shows as a message.
            floaterTemplate.gameObject.SetActive(false);
        }

        public void Show(FloaterType type, string text)
        {
            Window window = WindowID.Floater.Window;
            window.Open();

            StyledText floater = SimplePool.Spawn(floaterTemplate, window.transform);
            floater.Text = text;
            // Reset because a pooled floater may come back faded out from its last run.
            floater.Alpha = 1f;
            floater.transform.DOLocalMove(floater.transform.localPosition + Vector3.up * RISE, DURATION);
            DOTween.To(() => floater.Alpha, alpha => floater.Alpha = alpha, 0f, DURATION)
                .OnComplete(() => SimplePool.Despawn(floater));
        }
    }
}
