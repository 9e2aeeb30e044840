/*
 * An objective that counts 1 while the active pet wears the costume from its record and 0
 * otherwise, read live from the pet rather than from a stored counter. It listens for costume
 * changes while subscribed and reports progress only when the change touches its own costume.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Tools.TypesToEnums;
using UnityEngine;

namespace Pelsara.MTF.Objectives
{
	/// <summary>
	/// Done while the active pet wears the costume.
	/// </summary>
	[EnumItem("CostumeItem")]
	public class CostumeItemObjective : Objective
	{
		[SerializeField]
		private CostumeItem costumeItem;

		public CostumeItemObjective(ObjectiveRecord record)
			: base(record)
		{
			// The costume comes from the record once, when the objective is built.
			costumeItem = record.CostumeItem;
		}

		public CostumeItem CostumeItem
		{
			get { return costumeItem; }
		}

		public override int CurrentCount
		{
			// Read from what the pet wears now, not from a saved counter.
			get { return Singleton<ActiveTamagotchi>.Instance.CostumeItem == costumeItem ? 1 : 0; }
		}

		public override int RequiredCount
		{
			get { return 1; }
		}

		public override string Description
		{
			get { return costumeItem.DisplayName; }
		}

		public override ILoadableTexture GUITexture
		{
			get { return costumeItem.GUITexture; }
		}

		public override string AnalyticsName
		{
			// Example: a costume whose Name is Crown gives "CostumeItemObjective-Crown".
			get { return typeof(CostumeItemObjective).Name + "-" + costumeItem.Name; }
		}

		protected override void SubscribeToEvents()
		{
			Events.Game.Tamagotchi.OnActiveTamaCostumeChanged += OnActiveTamaCostumeChanged;
		}

		protected override void UnsubscribeFromEvents()
		{
			Events.Game.Tamagotchi.OnActiveTamaCostumeChanged -= OnActiveTamaCostumeChanged;
		}

		private void OnActiveTamaCostumeChanged(CostumeItem from, CostumeItem to)
		{
			// Both sides matter. Putting the costume on raises CurrentCount to 1, and taking it
			// off drops it back to 0. A swap between two other costumes leaves the count at 0, so
			// it is not reported.
			if (from == costumeItem || to == costumeItem)
			{
				ReportProgress();
			}
		}
	}
}
