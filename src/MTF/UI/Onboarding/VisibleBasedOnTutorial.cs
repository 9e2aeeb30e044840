/*
 * The base class for objects whose visibility follows a tutorial's state. CanShow requires every
 * other IWidgetAnimationCondition on the same object to allow showing, then asks the subclass.
 * UpdateVisibility applies the result on window show, when a LocationReporter's location becomes
 * available, and on the subclass's tutorial events. With an AnimatedWidget, showing activates the
 * object and animates it in, while hiding animates it out and deactivates it at the end.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Onboarding;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
	public abstract class VisibleBasedOnTutorial : MonoBehaviour, IOnWindowShow, IWidgetAnimationCondition
	{
		[SerializeField] protected TutorialID tutorialID;
		[SerializeField] private AnimatedWidget animatedWidget;

		IWidgetAnimationCondition[] conditions;

		protected IWidgetAnimationCondition[] Conditions
		{
			get
			{
				if (conditions == null)
				{
					// The conditions are looked up once and cached; components added later are not
					// seen.
					conditions = GetComponents<IWidgetAnimationCondition>();
				}


				return conditions;
			}
		}

		protected virtual void Awake()
		{
			// The location hookup waits until the onboarding service instance exists.
			var reference = Services.References.OnboardingService;

			if (!reference.IsReady)
			{
				Services.References.OnboardingService.WaitForInstance((_) => Initialize());
			}
			else
			{
				Initialize();
			}
		}

		private void Initialize()
		{
			LocationReporter locationReporter = GetComponent<LocationReporter>();

			if (locationReporter != null)
			{
				locationReporter.LocationID.WaitForAvailable(UpdateVisibility);
			}
		}

		void IOnWindowShow.OnWindowShow()
		{
			UpdateVisibility();
		}

		protected abstract bool GetCanShowInternal();

		protected void UpdateVisibility()
		{
			SetVisibility(CanShow);
		}

		private void SetVisibility(bool visible)
		{
			if (animatedWidget != null)
			{
				SetVisibilityForAnimatedWidget(visible);
			}
			else
			{
				// Without a widget, visibility is just the object's active state.
				gameObject.SetActive(visible);
			}
		}

		private void SetVisibilityForAnimatedWidget(bool visible)
		{
			if (visible)
			{
				gameObject.SetActive(true);
				animatedWidget.Show();
			}
			else
			{
				animatedWidget.Hide(false, () => { gameObject.SetActive(false); });
			}
		}

		public bool CanShow
		{
			get
			{
				for (int i = 0; i < Conditions.Length; i++)
				{
					IWidgetAnimationCondition condition = Conditions[i];

					// This component is among the conditions found; skipping it avoids recursing
					// into its own CanShow.
					if (ReferenceEquals(condition, this))
					{
						continue;
					}

					if (!condition.CanShow)
					{
						return false;
					}
				}

				return GetCanShowInternal();
			}
		}
	}
}
