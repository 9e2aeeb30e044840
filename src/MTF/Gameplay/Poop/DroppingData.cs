/*
 * Per-dropping state: whether it is showing, the Urgency value captured when it was cleaned up,
 * and a persistent respawn timer that keeps it hidden while it runs.
 */
using System;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Timers;
using Pelsara.MTF.Gameplay.Statistics;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Poop
{
	public class DroppingData
	{
		[SerializeField] private bool isShowing;
		[SerializeField] private float urgencyOffset;
		[SerializeField] private PersistentTimer dontShowTimer;

		public bool IsShowing
		{
			get { return isShowing; }
		}

		public float UrgencyOffset
		{
			get { return urgencyOffset; }
		}

		public void ResetUrgencyOffset()
		{
			urgencyOffset = 0;
		}

		public PersistentTimer DontShowTimer
		{
			get
			{
				// A finished timer is dropped on read, so null means no respawn wait is pending.
				if (dontShowTimer != null && dontShowTimer.IsFinished)
					dontShowTimer = null;
				
				return dontShowTimer;
			}
		}

		public void StartDontShowTimer()
		{
			isShowing = false;

			urgencyOffset = StatType.Urgency.ValueUnclamped;
			// RespawnDuration is read as seconds, so 30 becomes 30000 ms.
			dontShowTimer = new PersistentTimer(TimeSpan.FromMilliseconds(GeneralSheet.Droppings.RespawnDuration * 1000), InitialTimerState.Running);
		}
		
		public void SetIsShowing()
		{
			isShowing = true;
		}

		public override string ToString()
		{
			return string.Format("IsShowing: {0}, UrgencyOffset: {1}, DontShowTimer: {2}", isShowing, urgencyOffset, dontShowTimer);
		}
	}
}
