/*
 * Specializes location IDs for spots that hold a camera. It exposes the camera-position component
 * or group found on the reported object, and offers cached lookups of town camera spots by name.
 */
using Pelsara.MTF.Camera;

namespace Pelsara.MTF.Gameplay.Locations.Camera
{
	/// <summary>
	/// A location that holds a camera position, or a scrolling group of them.
	/// </summary>
	public class CameraID : LocationID
	{
		private static CameraID outsideHouse;
		private static CameraID outsideClothingShop;
		private static CameraID outsideGroceryStore;
		private static CameraID outsideArcade;
		private static CameraID outsideTamaDepa;
		private static CameraID outsidePark;
		private static CameraID footballField;

		/// <summary>
		/// Null while the location is unavailable, or when the reported object lacks this
		/// component; such a spot may carry a group instead.
		/// </summary>
		public CameraPositionComponentBase CameraPosition => Get<CameraPositionComponentBase>();

		public CameraPositionGroup CameraPositionGroup => Get<CameraPositionGroup>();

		public static class TownCameraIDs
		{
			/// <summary>
			/// Find caches into the fields above; a failed lookup leaves the field null, so the
			/// next read retries.
			/// </summary>
			public static CameraID OutsideHouse => Find(ref outsideHouse, "OutsideHouse");

			public static CameraID OutsideClothingShop => Find(ref outsideClothingShop, "OutsideClothingShop");

			public static CameraID OutsideGroceryStore => Find(ref outsideGroceryStore, "OutsideGroceryStore");

			public static CameraID OutsideArcade => Find(ref outsideArcade, "OutsideArcade");

			public static CameraID OutsideTamaDepa => Find(ref outsideTamaDepa, "OutsideTamaDepa");

			public static CameraID OutsidePark => Find(ref outsidePark, "OutsidePark");

			public static CameraID FootballField => Find(ref footballField, "FootballField");
		}
	}
}
