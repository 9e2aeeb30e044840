/*
 * Holds the state of each dropping by id, creating it on first use. A dropping appears once the
 * urgency measured since its last cleanup falls below the sheet threshold. It stays visible until
 * it is clicked. A click performs the cleanup activity, reports the coins gained and starts the
 * dropping's respawn wait. Each pooping activity resets every urgency offset.
 */
using System.Collections.Generic;
using Pelsara.Framework.TweakPanel;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Gameplay.Statistics;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Poop
{
	[TweakableClass("General")]
	public class DroppingsData
	{
		[SerializeField]
		[TweakableField]
		private Dictionary<int, DroppingData> droppings = new Dictionary<int, DroppingData>();

		public DroppingsData()
		{
			// Each instance subscribes in its constructor.
			ActivityID.Pooping.OnPerformed += OnPoopingPerformed;
		}

		public void SetDroppingVisible(int droppingId)
		{
			DroppingData data = GetData(droppingId);
			data.SetIsShowing();
		}

		public bool IsDroppingVisible(int droppingId)
		{
			DroppingData droppingData = GetData(droppingId);
			// Once showing, a dropping stays visible until it is clicked, whatever the urgency
			// does.
			if (droppingData.IsShowing)
				return true;
			
			if (droppingData.DontShowTimer != null)
				return false;

			// For example, urgency 0.4 with offset 0.9 gives -0.5, and a threshold of 0.2 is above
			// that, so the dropping shows.
			float urgency = StatType.Urgency.ValueUnclamped - droppingData.UrgencyOffset;
			bool shouldShow = (DroppingsSheet.GetShowWhenUrgencyUnder(droppingId) > urgency);
			if (shouldShow)
				droppingData.SetIsShowing();

			return shouldShow;
		}

		private DroppingData GetData(int droppingId)
		{
			DroppingData data;
			if (droppings.TryGetValue(droppingId, out data))
				return data;

			data = new DroppingData();
			droppings[droppingId] = data;
			return data;
		}

		public void ReportDroppingClicked(int droppingId)
		{
			ActivityPerformResult result = ActivityID.CleanupDropping.Perform();
			// If the cleanup activity fails, no coins are reported and the dropping stays visible.
			if (!result)
				return;
			
			VirtualTransactionEvents.SendAddCurrency(VirtualTransactionEvent.VirtualTransactionType.collect_poo, CurrencyID.Coins, result.CoinsGainedAmount);
			
			DroppingData data = GetData(droppingId);
			data.StartDontShowTimer();
		}

		public void Clear()
		{
			droppings.Clear();
		}

		private void OnPoopingPerformed()
		{
			foreach (DroppingData data in droppings.Values)
			{
				data.ResetUrgencyOffset();
			}
		}
	}
}
