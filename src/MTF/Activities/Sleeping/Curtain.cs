/*
 * Opens or closes a curtain by setting one bool animator parameter from day and night switch
 * notifications. It registers with DayNightSwitcher only once its dependencies are ready and
 * unregisters on destroy. The instant and animated switches set the same value, so the animator's
 * transitions alone decide how the change looks.
 */
namespace Pelsara.MTF.Activities.Sleeping
{
    using Pelsara.Framework.Animations;
    using Pelsara.MTF.Gameplay.DayNightSwitching;
    using Pelsara.MTF.General;
    using UnityEngine;


	[DependsOn(typeof(DayNightSwitcher))]
    public class Curtain : MonoBehaviour, ISwitchToDayOrNight
    {
        [SerializeField] private Animator animator;
        [SerializeField] [AnimatorParameter(AnimatorControllerParameterType.Bool)] private string openParameterName;

        private void Awake()
        {
            this.WaitForDependencies(Initialize);
		}

        private void Initialize()
        {
            // The callback can arrive after the component was destroyed; Unity's overloaded
            // equality makes this true then, and registration is skipped.
            if (this == null)
            {
                return;
            }
            DayNightSwitcher.Instance.AddListener(this);
		}

        void OnDestroy()
        {
            // The switcher may already be gone during teardown, so removal is attempted only while
            // it still exists.
            if (DayNightSwitcher.Instance != null)
            {
                DayNightSwitcher.Instance.RemoveListener(this);
            }
        }

        #region ISwitchToDayOrNight interface

        void ISwitchToDayOrNight.SetToDayInstantly()
        {
            animator.SetBool(openParameterName, true);
        }

        void ISwitchToDayOrNight.SetToNightInstantly()
        {
            animator.SetBool(openParameterName, false);
        }

        void ISwitchToDayOrNight.SwitchToDay()
        {
            animator.SetBool(openParameterName, true);
        }

        void ISwitchToDayOrNight.SwitchToNight()
        {
            animator.SetBool(openParameterName, false);
        }

        #endregion
    }
}
