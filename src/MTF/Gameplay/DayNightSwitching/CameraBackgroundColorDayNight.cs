/*
 * Sets the camera's background colour to a day or a night colour. It snaps the colour at once or
 * fades it with a DOTween tweener over the switcher's transition time. The component registers
 * with DayNightSwitcher once its dependencies are ready, and AddListener snaps it to the current
 * state straight away. Before any new colour is applied, a running fade is killed so that two
 * tweens never fight over the colour.
 */
using DG.Tweening;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.DayNightSwitching
{
	[RequireComponent(typeof(UnityEngine.Camera))]
	[DependsOn(typeof(DayNightSwitcher))]
	public class CameraBackgroundColorDayNight : MonoBehaviour, ISwitchToDayOrNight
	{
		[SerializeField] private Color dayColor;
		[SerializeField] private Color nightColor;
		
		private new UnityEngine.Camera camera;
		private Tweener colorTweener;

		private void Awake()
		{
			camera = GetComponent<UnityEngine.Camera>();
			this.WaitForDependencies(Initialize);
		}

		private void Initialize()
		{
			// Unity's overloaded equality makes this true if the component was destroyed before
			// its dependencies became ready.
			if (this == null)
				return;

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
			if (colorTweener != null && colorTweener.IsPlaying())
				colorTweener.Kill();
			
			camera.backgroundColor = dayColor;
		}

		void ISwitchToDayOrNight.SetToNightInstantly()
		{
			if (colorTweener != null && colorTweener.IsPlaying())
				colorTweener.Kill();
			
			camera.backgroundColor = nightColor;
		}

		void ISwitchToDayOrNight.SwitchToDay()
		{
			ChangeColor(dayColor);
		}

		void ISwitchToDayOrNight.SwitchToNight()
		{
			ChangeColor(nightColor);
		}

		private void ChangeColor(Color color)
		{
			if (colorTweener != null && colorTweener.IsPlaying())
				colorTweener.Kill();
			
			// The new fade starts from whatever colour the camera shows now.
			colorTweener = camera.DOColor(color, DayNightSwitcher.Instance.TransitionTime);
		}
	}
}
