/*
 * Singleton that broadcasts day and night changes to its registered ISwitchToDayOrNight listeners.
 * The day flag itself lives in PlayerData, and SetIsDay is the only writer here. On a change,
 * SetIsDay also sets the active tamagotchi's Sleepiness stat to drain by day and recharge by
 * night. The instant setters always notify every listener, while SwitchToDay and SwitchToNight
 * return early if that state already holds.
 */
using System.Collections.Generic;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Player;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.DayNightSwitching
{
	[DependsOn(typeof(PlayerData))]
	public class DayNightSwitcher : SingletonBehaviour<DayNightSwitcher>
	{
		/// <summary>
		/// Used by listeners as a DOTween duration, so it is in seconds.
		/// </summary>
		[SerializeField] private float transitionTime = 0.5f;

		private readonly List<ISwitchToDayOrNight> switchToDayOrNightInterfaces = new List<ISwitchToDayOrNight>();

		public float TransitionTime
		{
			get { return transitionTime; }
		}

		protected override void Awake()
		{
			base.Awake();
		}

		public void AddListener(ISwitchToDayOrNight switchToDayOrNight)
		{
			switchToDayOrNightInterfaces.Add(switchToDayOrNight);
			// A listener is snapped to the current state as it is added, so it never starts out of
			// sync.
			if (IsDay)
				switchToDayOrNight.SetToDayInstantly();
			else
				switchToDayOrNight.SetToNightInstantly();
		}

		public void RemoveListener(ISwitchToDayOrNight switchToDayOrNight)
		{
			switchToDayOrNightInterfaces.Remove(switchToDayOrNight);
		}

		public bool IsDay
		{
			get { return Singleton<PlayerData>.Instance.IsDay; }
		}

		private void SetIsDay(bool isDay)
		{
			bool currentValue = Singleton<PlayerData>.Instance.IsDay;
			// With no change, neither the Sleepiness fill type nor PlayerData is touched, but the
			// instant setters still notify their listeners.
			if (currentValue == isDay)
				return;

			if (isDay)
			{
				Singleton<ActiveTamagotchi>.Instance.Stats[StatType.Sleepiness].SetFillType(StatFillType.Draining);
			}
			else
			{
				Singleton<ActiveTamagotchi>.Instance.Stats[StatType.Sleepiness].SetFillType(StatFillType.Recharging);
			}
			
			Singleton<PlayerData>.Instance.SetIsDay(isDay);
		}
		
		public void SetToDayInstantly()
		{
			SetIsDay(true);
			
			for (int i = 0; i < switchToDayOrNightInterfaces.Count; i++)
			{
				switchToDayOrNightInterfaces[i].SetToDayInstantly();
			}
		}

		public void SetToNightInstantly()
		{
			SetIsDay(false);
			
			for (int i = 0; i < switchToDayOrNightInterfaces.Count; i++)
			{
				switchToDayOrNightInterfaces[i].SetToNightInstantly();
			}
		}

		public void SwitchToDay()
		{
			if (IsDay)
				return;

			// The flag is written before the listeners are notified, so a listener that reads
			// IsDay sees the new value.
			SetIsDay(true);
			
			for (int i = 0; i < switchToDayOrNightInterfaces.Count; i++)
			{
				switchToDayOrNightInterfaces[i].SwitchToDay();
			}
		}

		public void SwitchToNight()
		{
			if (IsDay == false)
				return;

			SetIsDay(false);
			
			for (int i = 0; i < switchToDayOrNightInterfaces.Count; i++)
			{
				switchToDayOrNightInterfaces[i].SwitchToNight();
			}
		}
	}
}
