using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Items.Town;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Locations
{
	/// <summary>
	/// A spot in town where one town item is placed; its scene object is the TownItemVisual that shows
	/// the placed item.
	/// </summary>
	public class TownItemLocationID : LocationID
	{
		[SerializeField]
		private Sprite sprite;

		private static TownItemLocationID playground;

		public Sprite Sprite => sprite;

		public TownItemVisual TownItemVisual => Get<TownItemVisual>();

		public static IList<TownItemLocationID> Values => Enum<TownItemLocationID>.Values;

		public static TownItemLocationID Playground => Find(ref playground, "Playground");
	}
}
