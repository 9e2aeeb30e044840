/*
 * A floating thought bubble that shows a picture for a set time. Its trail of bubble images scales
 * and fades in from the last element to the first, waits, then scales and fades out from first to
 * last. All of this runs in one DOTween sequence that is rebuilt on each Show. If any bubble is
 * still visible, the hide animation plays first and the picture swaps only after it. Hide
 * completes the sequence and closes the window.
 */
using DG.Tweening;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace Pelsara.MTF.UI.Onboarding
{
	[RequireComponent(typeof(Window))]
	public class ThinkingBubbleOverlay : FloatingOverlay<ThinkingBubbleOverlay>
	{
		[SerializeField] private Image[] bubbles;
		[SerializeField] private RawImageOrImage image;


		private Sequence showSequence;

		protected override void Awake()
		{
			base.Awake();
			ResetSequences();

			for (int i = 0; i < bubbles.Length; i++)
			{
				// Bubbles start at zero scale so that the first show grows them from nothing.
				bubbles[i].transform.localScale = Vector3.zero;
			}
		}

		public void Show(TextureOrSprite texture, float duration)
		{
			ResetSequences();
			Window.Open();

			if (IsVisible())
			{
				showSequence.Append(CreateHideSequence());
				showSequence.AppendCallback(() => { image.TextureOrSprite = texture; });
			}
			else
			{
				image.TextureOrSprite = texture;
			}
			
			showSequence.Append(CreateShowSequence());
			showSequence.AppendInterval(duration);
			showSequence.Append(CreateHideSequence());
		}

		public void Hide()
		{
			showSequence.Kill(true);
			Window.Close(false);
		}


		private Sequence CreateShowSequence()
		{
			Sequence sequence = DOTween.Sequence();

			for (int i = bubbles.Length - 1; i >= 0; i--)
			{
				Image image = bubbles[i];
				// The sequence's length so far is where the new scale tween starts, and the fade
				// is inserted at that same time. Each bubble therefore scales and fades together
				// in 0.2 s, one after another; three bubbles take 0.6 s.
				float time = sequence.Duration(true);
				sequence.Append(image.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack));
				sequence.Insert(time, image.DOFade(1, 0.2f));
			}

			return sequence;
		}

		private Sequence CreateHideSequence()
		{
			Sequence sequence = DOTween.Sequence();

			for (int i = 0; i < bubbles.Length; i++)
			{
				Image image = bubbles[i];
				float time = sequence.Duration(true);
				sequence.Append(image.transform.DOScale(Vector3.zero, 0.2f).SetEase(Ease.InBack));
				sequence.Insert(time, image.DOFade(0, 0.2f));
			}

			return sequence;
		}

		private bool IsVisible()
		{
			for (int i = 0; i < bubbles.Length; i++)
			{
				Image bubble = bubbles[i];

				// Visibility is judged by alpha alone, not by scale.
				if (bubble.color.a > 0)
				{
					return true;
				}
			}

			return false;
		}

		private void ResetSequences()
		{
			if (showSequence != null)
			{
				showSequence.Kill();
				// The old sequence may now be recycled. The new one is kept non-recyclable so that
				// the held reference is not reused for another tween.
				showSequence.SetRecyclable(true);
			}

			showSequence = DOTween.Sequence();
			showSequence.SetRecyclable(false);
		}
	}
}
