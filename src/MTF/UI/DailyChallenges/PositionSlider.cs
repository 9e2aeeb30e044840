using DG.Tweening;
using UnityEngine;

namespace Pelsara.MTF.UI.DailyChallenges
{
	/// <summary>
	/// A progress bar that shows its value by where its fill sits: at the empty position for 0,
	/// at the full position for 1, in between for the values between.
	/// </summary>
	public class PositionSlider : MonoBehaviour
	{
		[SerializeField] private RectTransform fillRectTransform;
		[SerializeField] private Vector2 emptyPosition;
		[SerializeField] private Vector2 fullPosition;

		private float value;

		public float Value
		{
			set
			{
				this.value = value;
				fillRectTransform.anchoredPosition = Vector2.LerpUnclamped(emptyPosition, fullPosition, value);
			}
		}

		public Tweener DOValue(float endValue, float duration)
		{
			return DOTween.To(() => value, x => Value = x, endValue, duration);
		}
	}
}
