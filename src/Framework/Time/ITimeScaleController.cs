/*
 * Contract for controlling game time scale: set, pause, resume, reset, lerp or animate along a
 * curve.
 */
using UnityEngine;

namespace Pelsara.Framework.Time
{
	/// <summary>
	/// Handlers receive the controller that raised the change and the new scale.
	/// </summary>
	public delegate void TimeScaleChangedDelegate(ITimeScaleController timeScaleController, float timeScale);

	public interface ITimeScaleController
	{
		event TimeScaleChangedDelegate OnTimeScaleChangedEvent;

		/// <summary>
		/// Current, normal and previous scales are exposed separately.
		/// </summary>
		float CurrentTimeScale { get; }
		float NormalTimeScale { get; }
		float PreviousTimeScale { get; }

		bool IsPaused { get; }

		void SetTimeScale(float newTimeScale);
		void PauseGame();
		void ResumeGame();
		void ResetTimeScale();

		/// <summary>
		/// LerpCurrentTimeScaleTo takes only the target, starting from the current scale.
		/// </summary>
		void LerpTimeScale(float from, float to, float lerpDuration);
		void LerpCurrentTimeScaleTo(float to, float lerpDuration);

		void AnimateTimeScale(AnimationCurve animation);
	}
}
