/*
 * Keeps a floating overlay window level with a character in the scene and turned toward it. Each
 * LateUpdate takes a point just above the origin's collider and converts it into the position
 * pivot's parent space. It clamps that point's height into [minY, maxY] and mirrors the scale
 * pivot by which side the point is on. The origin is the override set through SetOrigin, or else
 * the active visual's behaviour; with neither, nothing moves.
 */
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.MTF.UI.Onboarding
{
	public class FloatingOverlay<T> : SingletonWindow<T>
		where T : MonoBehaviour
	{
		[SerializeField] private float maxY;
		[SerializeField] private float minY;
		[SerializeField] [FormerlySerializedAs("pivot")] private RectTransform positionPivot;
		[SerializeField] [FormerlySerializedAs("scaler")] private RectTransform scalePivot;

		private TamagotchiBehaviour overrideOrigin;

		protected TamagotchiBehaviour OriginTamagotchiBehaviour
		{
			get
			{
				TamagotchiBehaviour origin = null;

				if (overrideOrigin != null)
				{
					origin = overrideOrigin;
				}
				else if (ActiveTamagotchiVisual.Instance != null)
				{
					origin = ActiveTamagotchiVisual.Instance.TamagotchiBehaviour;
				}

				return origin;
			}
		}

		private void LateUpdate()
		{
			Vector3 worldPosition;

			if (!GetTargetWorldPosition(out worldPosition))
			{
				return;
			}


			// Only y from this point is applied below; the pivot's anchored x is written back
			// unchanged, so the overlay keeps its horizontal place.
			Vector2 target = ((RectTransform) positionPivot.parent).ToLocalPosition(worldPosition);
			Vector2 newPosition = positionPivot.anchoredPosition;

			// Within 10 units of the parent's origin the last facing is kept, so a target near the
			// centre does not flip it each frame: x = -4 leaves the scale alone, x = -12 restores
			// normal scale, and x = 12 mirrors it.
			if (Mathf.Abs(target.x) > 10)
			{
				if (target.x < 0)
				{
					scalePivot.localScale = Vector3.one;
				}
				else
				{
					scalePivot.localScale = new Vector3(-1, 1, 1);
				}
			}

			newPosition.y = Mathf.Clamp(target.y, minY, maxY);

			positionPivot.anchoredPosition = newPosition;
		}

		private bool GetTargetWorldPosition(out Vector3 worldPosition)
		{
			worldPosition = default(Vector3);
			TamagotchiBehaviour origin = OriginTamagotchiBehaviour;

			if (origin == null)
			{
				return false;
			}

			Collider collider = origin.Collider;
			Bounds bounds = collider.bounds;
			worldPosition = bounds.center;
			// This aims 10% past the top of the bounds: a center y of 1 with extent 0.5 gives y =
			// 1.55.
			worldPosition.y += bounds.extents.y * 1.1f;
			return true;
		}

		private void OnDrawGizmos()
		{
			Vector3 worldPosition;

			if (!GetTargetWorldPosition(out worldPosition))
			{
				return;
			}

			Gizmos.color = Color.cyan;
			Gizmos.DrawSphere(worldPosition, 0.1f);
		}

		public void SetDefaultOrigin()
		{
			overrideOrigin = null;
		}

		public void SetOrigin(TamagotchiBehaviour overrideOrigin)
		{
			this.overrideOrigin = overrideOrigin;
		}

		public void SetOrigin(TamagotchiVisual overrideOrigin)
		{
			this.overrideOrigin = overrideOrigin.TamagotchiBehaviour;
		}
	}
}
