/*
 * Moves a hand pointer toward UI or scene targets, with an optional caption. PointAt sets or hides
 * the caption and prefers the transform of a collider found on the target or its children. It
 * picks a clip by enum index and builds a HandPointingData, which Update advances each frame while
 * isPointing is set; Hide and the window-hidden callback clear that flag. HandPointingData places
 * the hand at a distance from the target along the angle's direction. It blends in from the hand's
 * previous pose when a pointing was already running, and then samples the clip by elapsed time.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
	[RequireComponent(typeof(Window))]
	public class HandOverlay : SingletonWindow<HandOverlay>, IOnWindowHidden
	{
		[SerializeField] private RectTransform handPivot;
		[SerializeField] private StyledText descriptionText;
		/// <summary>
		/// The clips are indexed by (int)HandAnimation, so their order must follow the enum; a
		/// value past the array's end throws.
		/// </summary>
		[SerializeField, Pelsara.Framework.Attributes.EnumAsIndex(typeof(HandAnimation))]
		private AnimationClip[] animationClips;

		private bool isPointing;
		private HandPointingData handPointingData;


		public void SetDescription(string text)
		{
			descriptionText.gameObject.SetActive(true);
			descriptionText.Text = text;
			isPointing = true;
		}

		public void PointAt(Component component, HandAnimation handAnimation, string text)
		{
			PointAt(component.transform, handAnimation, 0, 0, text);
		}

		public void PointAt(Component component, HandAnimation handAnimation = HandAnimation.None, float angle = 0,
			float distance = 0, string text = null, float targetOffsetX = 0, float targetOffsetY = 0)
		{
			PointAt(component.transform, handAnimation, angle, distance, text, targetOffsetX, targetOffsetY);
		}

		public void PointAt(Transform targetTransform, HandAnimation handAnimation = HandAnimation.None,
			float angle = 0, float distance = 0, string text = null, float targetOffsetX = 0, float targetOffsetY = 0)
		{
			if (string.IsNullOrEmpty(text))
			{
				descriptionText.gameObject.SetActive(false);
			}
			else
			{
				descriptionText.gameObject.SetActive(true);
				descriptionText.Text = text;
			}

			Collider collider = targetTransform.GetComponentInChildren<Collider>();

			if (collider != null)
			{
				targetTransform = collider.transform;
			}

			AnimationClip animationClip = animationClips[(int) handAnimation];

			// isPointing is read before it is set, so it is true only if the previous pointing was
			// not hidden. In that case the hand blends from its current pose; otherwise it snaps
			// straight to the target.
			handPointingData = new HandPointingData(targetTransform, angle, distance, isPointing,
				handPivot.localPosition, handPivot.localRotation, animationClip, new Vector2(targetOffsetX, targetOffsetY));
			isPointing = true;
			// This first update places the hand before the window opens, rather than one frame
			// later.
			handPointingData.Update(handPivot);
			Window.Open();
		}

		private void Update()
		{
			if (isPointing)
			{
				// HandPointingData is a struct, so Update is called on the field itself and its
				// timers persist between frames.
				handPointingData.Update(handPivot);
			}
		}

		public void Hide()
		{
			isPointing = false;
			Window.Close(false);
		}

		void IOnWindowHidden.OnWindowHidden()
		{
			isPointing = false;
		}
	}


	public struct HandPointingData
	{
		private const float BLEND_DURATION = 0.5f;
		private readonly Transform targetTransform;
		private readonly float angle;
		private readonly float distance;
		private float blendTimer;
		private float animationTimer;

		private readonly bool useFrom;
		private readonly Vector2 fromPosition;
		private readonly Quaternion fromRotation;
		private readonly AnimationClip animationClip;
		private readonly Vector2 targetOffset;


		public HandPointingData(Transform targetTransform, float angle, float distance, bool useFrom,
			Vector2 fromPosition, Quaternion fromRotation, AnimationClip animationClip, Vector2 targetOffset)
		{
			this.targetTransform = targetTransform;
			this.angle = angle;
			this.distance = distance;
			this.useFrom = useFrom;
			this.fromPosition = fromPosition;
			this.fromRotation = fromRotation;
			this.animationClip = animationClip;
			this.targetOffset = targetOffset;
			this.blendTimer = 0;
			this.animationTimer = 0;
		}


		public void Update(Transform uiTransform)
		{
			// If the target has been destroyed, the hand stays where it was and the timers stop
			// advancing.
			if (targetTransform == null)
			{
				return;
			}

			blendTimer += Time.deltaTime;

			Vector2 target = ((RectTransform) uiTransform.parent).ToLocalPosition(targetTransform) + targetOffset;
			float radianAngle = angle * Mathf.Deg2Rad;
			// The offset points away from the target: angle 0 gives (0, -1), so the hand sits
			// below; angle 90 gives (1, 0), to the right; and angle 30 gives about (0.5, -0.87).
			Vector2 offset = new Vector2(Mathf.Sin(radianAngle), -Mathf.Cos(radianAngle));
			// Without useFrom the pose is set at once. With it, the blend is, for example, 0.5
			// after 0.25 s and 1 from 0.5 s onward.
			float blendT = !useFrom ? 1 : Mathf.Min(1, blendTimer / BLEND_DURATION);

			uiTransform.localPosition = Vector3.Lerp(fromPosition, target + offset * distance, blendT);
			uiTransform.localRotation = Quaternion.Lerp(fromRotation, Quaternion.Euler(0, 0, angle), blendT);

			// During the blend, scale is held at one; the clip only starts sampling, from time
			// zero, once the blend finishes.
			if (blendT < 1)
			{
				uiTransform.localScale = Vector3.one;
			}
			else
			{
				animationTimer += Time.deltaTime;
				animationClip.SampleAnimation(uiTransform.gameObject, animationTimer);
			}
		}
	}
}
