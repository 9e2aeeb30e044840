using System;
using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Gameplay.Locations.Camera;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Locations
{
	/// <summary>
	/// A named place in a scene. The scene object at that place reports itself for the ID
	/// (LocationReporter) while it exists, so code reaches it by ID once its scene is loaded.
	/// </summary>
	public class LocationID : EnumItem
	{
		[NonSerialized]
		private LocationReporter reporter;

		[NonSerialized]
		private readonly List<Action> onAvailable = new List<Action>();

		private static LocationID tamagotchiPositionTamaTown;
		private static LocationID arMametchi;
		private static LocationID arKuchipatchi;
		private static LocationID arLovelitchi;
		private static LocationID arMemetchi;

		public bool IsLocationAvailable => reporter != null;

		/// <summary>
		/// The reported component, or null while the location is not available.
		/// </summary>
		public Component Component => IsLocationAvailable ? reporter.ReportedComponent : null;

		public GameObject GameObject => IsLocationAvailable ? reporter.gameObject : null;

		/// <summary>
		/// The component of type T on the reported object, or null while the location is not available.
		/// </summary>
		public T Get<T>() where T : Component
		{
			return IsLocationAvailable ? reporter.GetComponent<T>() : null;
		}

		/// <summary>
		/// Calls back at once when the location is available, otherwise once it becomes so.
		/// </summary>
		public void WaitForAvailable(Action callback)
		{
			if (IsLocationAvailable)
			{
				callback();
			}
			else
			{
				onAvailable.Add(callback);
			}
		}

		internal void Register(LocationReporter locationReporter)
		{
			if (reporter != null && reporter != locationReporter)
			{
				Debug.LogError("Location " + Name + " reported twice", locationReporter);
			}
			reporter = locationReporter;

			List<Action> callbacks = new List<Action>(onAvailable);
			onAvailable.Clear();
			for (int i = 0; i < callbacks.Count; i++)
			{
				callbacks[i]();
			}
		}

		internal void Unregister(LocationReporter locationReporter)
		{
			if (reporter == locationReporter)
			{
				reporter = null;
			}
		}

		/// <summary>
		/// The item of type T with this name from the registered location sets, cached.
		/// </summary>
		protected static T Find<T>(ref T cache, string name) where T : LocationID
		{
			if (cache == null)
			{
				cache = (T)EnumRegistry.FindEnumItem(typeof(T), name);
			}
			return cache;
		}

		public static LocationID TamagotchiPositionTamaTown => Find(ref tamagotchiPositionTamaTown, "TamagotchiPositionTamaTown");

		public static LocationID ARMametchi => Find(ref arMametchi, "ARMametchi");

		public static LocationID ARKuchipatchi => Find(ref arKuchipatchi, "ARKuchipatchi");

		public static LocationID ARLovelitchi => Find(ref arLovelitchi, "ARLovelitchi");

		public static LocationID ARMemetchi => Find(ref arMemetchi, "ARMemetchi");

		public static class Tamatown
		{
			private static LocationID scrollCameras;
			private static LocationID clothingShopTamagotchiVisual;

			public static LocationID ScrollCameras => Find(ref scrollCameras, "ScrollCameras");

			public static LocationID ClothingShopTamagotchiVisual => Find(ref clothingShopTamagotchiVisual, "ClothingShopTamagotchiVisual");
		}

		public static class House
		{
			private static LocationID eggOpeningMametchi;

			public static LocationID EggOpeningMametchi => Find(ref eggOpeningMametchi, "EggOpeningMametchi");
		}

		public static class CameraIDs
		{
			private static CameraID levelMap;

			public static CameraID LevelMap => Find(ref levelMap, "LevelMap");

			/// <summary>
			/// The same items as CameraID.TownCameraIDs.
			/// </summary>
			public static class TownCameraIDs
			{
				public static CameraID OutsideHouse => CameraID.TownCameraIDs.OutsideHouse;

				public static CameraID OutsideClothingShop => CameraID.TownCameraIDs.OutsideClothingShop;

				public static CameraID OutsideGroceryStore => CameraID.TownCameraIDs.OutsideGroceryStore;

				public static CameraID OutsideArcade => CameraID.TownCameraIDs.OutsideArcade;

				public static CameraID OutsideTamaDepa => CameraID.TownCameraIDs.OutsideTamaDepa;

				public static CameraID OutsidePark => CameraID.TownCameraIDs.OutsidePark;

				public static CameraID FootballField => CameraID.TownCameraIDs.FootballField;
			}
		}
	}
}
