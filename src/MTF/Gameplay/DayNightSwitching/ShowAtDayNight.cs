/*
 * Slides an object up or down in local space so that it shows only by day, or only by night when
 * showAtNight is set. Both end positions are captured once, when dependencies are ready. Instant
 * changes kill any tween and snap to the target. Animated changes first jump to the opposite end,
 * so every animation covers the full distance.
 */
using DG.Tweening;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.DayNightSwitching
{
	[DependsOn(typeof(DayNightSwitcher))]
	public class ShowAtDayNight : MonoBehaviour, ISwitchToDayOrNight
	{
		[SerializeField] private bool showAtNight;

		private Vector3 shownPosition;
		private Vector3 hiddenPosition;

		[SerializeField] private float hiddenYPosAtNight = 2;

		private void Awake()
		{
			this.WaitForDependencies(Initialize);
		}

		private void Initialize()
		{
			if (this == null)
				return;
			
			shownPosition = transform.localPosition;
			// For example, a shown position of (0,1,0) with hiddenYPosAtNight 2 gives a hidden
			// position of (0,-1,0).
			hiddenPosition = shownPosition + Vector3.down * hiddenYPosAtNight;

			DayNightSwitcher.Instance.AddListener(this);
		}

		private void OnDestroy()
		{
			if (DayNightSwitcher.Instance != null)
			{
				DayNightSwitcher.Instance.RemoveListener(this);
			}
		}

		void ISwitchToDayOrNight.SetToDayInstantly()
		{
			transform.DOKill();
			
			if (showAtNight)
			{
				transform.localPosition = hiddenPosition;
			}
			else
			{
				transform.localPosition = shownPosition;
			}
		}

		void ISwitchToDayOrNight.SetToNightInstantly()
		{
			transform.DOKill();
			
			if (showAtNight)
			{
				transform.localPosition = shownPosition;
			}
			else
			{
				transform.localPosition = hiddenPosition;
			}
		}

		void ISwitchToDayOrNight.SwitchToDay()
		{
			if (showAtNight)
			{
				Hide();
			}
			else
			{
				Show();
			}
		}

		void ISwitchToDayOrNight.SwitchToNight()
		{
			if (showAtNight)
			{
				Show();
			}
			else
			{
				Hide();
			}
		}

		private void Show()
		{
			transform.DOKill();
			
			// If a hide tween is interrupted, the object jumps back to fully hidden before sliding
			// up.
			transform.localPosition = hiddenPosition;
			transform.DOLocalMove(shownPosition, DayNightSwitcher.Instance.TransitionTime);
		}

		private void Hide()
		{
			transform.DOKill();
			
			transform.localPosition = shownPosition;
			transform.DOLocalMove(hiddenPosition, DayNightSwitcher.Instance.TransitionTime);
		}
	}
}
