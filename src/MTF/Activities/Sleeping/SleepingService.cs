/*
 * Awards player XP for sleepiness gained while it is not day. After its dependencies are ready it
 * starts from the sleepiness stat's LastPauseValue, so the first check covers any change since
 * then. After that it compares the current value with the previous one every ten seconds of
 * unscaled time. Only positive increases at night earn XP, but the previous value is updated on
 * every check, so gains made during the day are never paid later.
 */
namespace Pelsara.MTF.Activities.Sleeping
{
    using Pelsara.Framework.Services;
    using Pelsara.MTF.Gameplay;
    using Pelsara.MTF.Gameplay.DayNightSwitching;
    using Pelsara.MTF.Gameplay.Statistics;
    using Pelsara.MTF.General;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    [ServiceInterface]
	[DependsOn(typeof(ActiveTamagotchi))]
    [DependsOn(typeof(DayNightSwitcher))]
    public class SleepingService : AutoRegisterService<SleepingService>
    {
        private const float updateInterval = 10;
        private bool isInitialized;
        private float timer;
        private float previousSleepinessValue;
        
        protected override void Awake()
        {
            base.Awake();
            this.WaitForDependencies(Initialize);
        }

        private void Initialize()
        {
            // Guards against a repeated callback awarding the catch-up XP twice.
            if (isInitialized)
            {
                return;
            }
												
            previousSleepinessValue = StatType.Sleepiness.LastPauseValue;
            AddSleepinessXP();
            isInitialized = true;
										
        }

        private void AddSleepinessXP()
        {
            float sleepinessValue = StatType.Sleepiness.Value;
            if (!DayNightSwitcher.Instance.IsDay)
            {
                // Example: a value going from 40 to 55 at night gives diff 15 and XP for 15; going
                // from 55 to 50 gives none.
                float diff = sleepinessValue - previousSleepinessValue;
                if (diff > 0)
                {
                    Singleton<Player.PlayerData>.Instance.AddXP(ActivityID.Sleeping.GetXPBasedOnIncrease(diff));
                }
            }
            previousSleepinessValue = sleepinessValue;
        }

        private void Update()
        {
            if (!isInitialized)
            {
                return;
            }

            // Unscaled time keeps the checks independent of time scale; subtracting the interval
            // keeps leftover time, so a timer of 10.3 leaves 0.3.
            timer += Time.unscaledDeltaTime;
            if (timer > updateInterval)
            {
                timer -= updateInterval;
                AddSleepinessXP();
            }
        }
    }
}
