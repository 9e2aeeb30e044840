using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
	public partial class WindowID
	{
		/// <summary>
		/// Provides references to the room window IDs.
		/// </summary>
		public static class RoomWindowIDs
		{
			/// <summary>
			/// The room window ID values
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowIDs values = null;
			
			/// <summary>
			/// The room window ID values
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowIDs Values
			{
				get
				{
					// This nested class keeps its own cache, separate from WindowID.Values,
					// because room IDs live in their own set under their own key.
					if ( values == null )
					{
						// The cast requires the registered set to be a RoomWindowIDs. A null
						// result is retried on the next access.
						values = (Pelsara.MTF.UI.Windows.RoomWindowIDs) EnumRegistry.GetEnum ( "6dcc02febd941424a9c81c675b0a0ec2" );
					}
					return values;
				}
			}
			
			/// <summary>
			/// The mainRoom windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowID mainRoom = null;
			
			/// <summary>
			/// The mainRoom <see cref="Pelsara.MTF.UI.Windows.RoomWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowID MainRoom
			{
				get
				{
					// The item is looked up only once the room set is available. Until then this
					// returns null.
					if ( mainRoom == null && Values != null )
					{
						// The explicit cast throws if the item under this key is not a
						// RoomWindowID.
						mainRoom = (Pelsara.MTF.UI.Windows.RoomWindowID) Values.GetEnumItem ( "123d42be059dfcd4bb4802c79f7942ba" );
					}
					return mainRoom;
				}
			}		
			
			/// <summary>
			/// The dinnerRoom windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowID dinnerRoom = null;
			
			/// <summary>
			/// The dinnerRoom <see cref="Pelsara.MTF.UI.Windows.RoomWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowID DinnerRoom
			{
				get
				{
					if ( dinnerRoom == null && Values != null )
					{
						dinnerRoom = (Pelsara.MTF.UI.Windows.RoomWindowID) Values.GetEnumItem ( "88871abc19afc384bb269c80855f4d79" );
					}
					return dinnerRoom;
				}
			}		
			
			/// <summary>
			/// The bathRoom windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowID bathRoom = null;
			
			/// <summary>
			/// The bathRoom <see cref="Pelsara.MTF.UI.Windows.RoomWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowID BathRoom
			{
				get
				{
					if ( bathRoom == null && Values != null )
					{
						bathRoom = (Pelsara.MTF.UI.Windows.RoomWindowID) Values.GetEnumItem ( "80a29839b47f95b43938f582d2669b3d" );
					}
					return bathRoom;
				}
			}		
			
			/// <summary>
			/// The bedRoom windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowID bedRoom = null;
			
			/// <summary>
			/// The bedRoom <see cref="Pelsara.MTF.UI.Windows.RoomWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowID BedRoom
			{
				get
				{
					if ( bedRoom == null && Values != null )
					{
						bedRoom = (Pelsara.MTF.UI.Windows.RoomWindowID) Values.GetEnumItem ( "d5597447707f0d04d88e34abdae8abe7" );
					}
					return bedRoom;
				}
			}		
		}
	}
}
