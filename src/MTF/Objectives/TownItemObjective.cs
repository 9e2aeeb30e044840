/*
 * Completes once a given town item has been placed, reading placement directly from player data
 * rather than keeping its own counter. Any town item change involving this item triggers
 * ReportProgress, which rereads placement to decide completion.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Player;
using Pelsara.MTF.Tools.TypesToEnums;
using UnityEngine;

namespace Pelsara.MTF.Objectives
{
	[EnumItem("TownItem")]
	public class TownItemObjective : Objective
	{
		[SerializeField]
		private TownItem townItem;

		public TownItemObjective(ObjectiveRecord record) 
			: base(record)
		{
			townItem = record.TownItem;
		}

		public override int CurrentCount
		{
			// Always 0 or 1 against a RequiredCount of 1, so placing the item completes the
			// objective; once completion is latched, removing the item later does not undo it.
			get { return !PlayerData.TownItemPlacement.HasPlacedItem(townItem) ? 0 : 1; }
		}

		public override int RequiredCount
		{
			get { return 1; }
		}

		public override string Description
		{
			get { return townItem.DisplayName; }
		}

		public override ILoadableTexture GUITexture
		{
			get { return townItem.GUITexture; }
		}

		public override string AnalyticsName
		{
			get { return typeof(TownItemObjective).Name + "-" + townItem.Name; }
		}

		protected override void SubscribeToEvents()
		{
			Events.Game.Player.OnTownItemChanged += OnTownItemChanged;
		}

		private void OnTownItemChanged(TownItem from, TownItem to)
		{
			if(from == townItem || to == townItem)
			{
				ReportProgress();
			}
		}

		protected override void UnsubscribeFromEvents()
		{
			Events.Game.Player.OnTownItemChanged -= OnTownItemChanged;
		}
	}
}
