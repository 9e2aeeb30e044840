/*
 * Plays the pressed feedback on a tile, which shrinks and tweens back to its resting scale while
 * fading and scaling the note sprite in, and undoes it on reset or pool despawn.
 */
using DG.Tweening;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.Minigames.PianoTiles
{
	public class PianoTilesTileAnimationController : MonoBehaviour, IOnDespawn
	{
		[SerializeField] private ParticleSystemController particleSystemController;
		[SerializeField] private SpriteRenderer noteSpriteRenderer;
		[SerializeField] private AnimationCurve correctTileAnimationCurve;

		private Vector3 defaultScale;

		public void PlayCorrectTilePress()
		{
			particleSystemController.Play();

			// A zero vector means the resting scale has not been captured yet. It is taken on the
			// first press, before any shrink.
			if (defaultScale == Vector3.zero)
			{
				defaultScale = transform.localScale;
			}

			// The tile starts at 90% and tweens back to full size over half a second along the
			// configured curve.
			transform.localScale = defaultScale * 0.9f;
			transform.DOScale(defaultScale, .5f).SetEase(correctTileAnimationCurve);

			noteSpriteRenderer.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
			noteSpriteRenderer.SetAlpha(0);
			noteSpriteRenderer.DOFade(1, .5f);
			noteSpriteRenderer.transform.DOScale(1, .5f).SetEase(Ease.OutCirc);
		}

		public void ResetVisual()
		{
			// Before the first press, defaultScale is still zero, so the scale is left as it is.
			if (defaultScale != Vector3.zero)
			{
				transform.localScale = defaultScale;
			}

			particleSystemController.Stop();
			particleSystemController.Clear();
		}

		void IOnDespawn.OnDespawn()
		{
			ResetVisual();
		}
	}
}
