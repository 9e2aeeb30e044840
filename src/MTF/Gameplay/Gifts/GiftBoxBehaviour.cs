/*
 * Runs a pooled gift box that spins and bobs in place, asks the gifts service for a gift when
 * clicked, and plays an opening animation on Trigger before calling back. OnPool caches the
 * AudioPlayer. OnSpawn kills any leftover tween and resets the transform. isTriggering stops the
 * idle motion while the trigger tween owns the transform.
 */
namespace Pelsara.MTF.Gameplay.Gifts
{
	using DG.Tweening;
	using Framework.Audio;
	using Framework.Audio.Library;
	using Framework.Routines;
	using Pooling;
	using System;
	using UI.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;

	[RequireComponent(typeof(AudioPlayer))]

	public class GiftBoxBehaviour : MonoBehaviour, IPointerClickHandler, IOnSpawn, IOnPool
	{
		[SerializeField]
		Transform rotator;
		[SerializeField]
		float rotateSpeed;
		[SerializeField]
		float bounceSpeed;
		[SerializeField]
		float bounceHeight;
		[SerializeField]
		GameObject particle;

		[SerializeField]
		AnimationCurve shrinkCurve, suspenseCurve, explodeCurve;

		[SerializeField]
		AudioKeyReference giftAudio;

		Vector3 startPosition;
		float bounce;

		[NonSerialized]
		bool isTriggering;
		public bool IsTriggering
		{
			get
			{
				return isTriggering;
			}
		}

		Sequence triggerTween;
		AudioPlayer audioPlayer;

		public void OnSpawn()
		{
			if (triggerTween != null)
				triggerTween.Kill();

			isTriggering = false;
			transform.localPosition = Vector3.zero;
			// The bob centre is taken after the local position is reset, so the box bobs around
			// its parent's position.
			startPosition = transform.position;
			transform.localScale = Vector3.one;
		}
		void Update()
		{
			if (isTriggering)
				return;

			rotator.Rotate(Vector3.up, rotateSpeed * Time.deltaTime);
			// bounce runs from 0.5 to 1.5, so with bounceHeight 0.2 the box sits between 0.1 and
			// 0.3 above its start.
			bounce = 1f + Mathf.Sin(bounceSpeed * Time.time) * 0.5f;
			transform.position = startPosition + Vector3.up * (bounce * bounceHeight);
		}

		void IPointerClickHandler.OnPointerClick( PointerEventData eventData )
		{
			Framework.Services.Services.GiftsService.GiveGift();
		}

		/// <summary>
		/// Order: from 0 to 1 second it squashes to (0.5, 1, 0.5) while rising one unit; at 1
		/// second it grows to scale 2 over 0.2 seconds, and a particle spawns two units up about
		/// 0.2 seconds later; then it shrinks to 0.01 over 0.1 seconds, and on completion the flag
		/// clears and callback runs.
		/// </summary>
		public void Trigger( Action callback )
		{
			isTriggering = true;
			giftAudio.Play(audioPlayer, this);

			// Killing an earlier trigger tween keeps two sequences from driving the same scale and
			// position.
			if (triggerTween != null)
				triggerTween.Kill();

			triggerTween = DOTween.Sequence();
			triggerTween
				.Append(transform.DOScale(new Vector3(0.5f, 1, 0.5f), 1 ))
					.SetEase(shrinkCurve);

			triggerTween.Join
				(transform.DOMoveY(transform.position.y + 1, 1))
					.SetEase(suspenseCurve);

			triggerTween.AppendCallback(() =>
			{
				Routine.WaitForSeconds(0.2f, () =>
				{
					SimplePool.Spawn(particle, transform.position + Vector3.up * 2, Quaternion.identity,3);

				});
			});

			triggerTween.Join(
				transform.DOScale(new Vector3(2, 2, 2), 0.2f))
				.SetEase(explodeCurve);

			triggerTween.Append(transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.1f));

			triggerTween.OnComplete(() =>
			{
				isTriggering = false;
				callback();
			});

			triggerTween.Play();
		}
		void IOnPool.OnPool()
		{
			audioPlayer = GetComponent<AudioPlayer>();
		}
	}
}
