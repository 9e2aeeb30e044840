using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
	public partial class WindowID
	{
		/// <summary>
		/// Provides references to the navigation window IDs.
		/// </summary>
		public static class NavigationWindowIDs
		{
			/// <summary>
			/// The navigation window ID values
			/// </summary>
			private static Pelsara.MTF.UI.Windows.NavigationWindowIDs values = null;
			
			/// <summary>
			/// The navigation window ID values
			/// </summary>
			public static Pelsara.MTF.UI.Windows.NavigationWindowIDs Values
			{
				get
				{
					// The navigation set has its own set and item types. Its cache is independent
					// of the room, minigame and main sets.
					if ( values == null )
					{
						// The explicit cast throws if the object under this key is not a
						// NavigationWindowIDs. A null result is not cached.
						values = (Pelsara.MTF.UI.Windows.NavigationWindowIDs) EnumRegistry.GetEnum ( "6ab12725825e81547af5acbe83946dcd" );
					}
					return values;
				}
			}
			
			/// <summary>
			/// The store windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.NavigationWindowID store = null;
			
			/// <summary>
			/// The store <see cref="Pelsara.MTF.UI.Windows.NavigationWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.NavigationWindowID Store
			{
				get
				{
					// Checks Values first, so no item lookup is attempted on a missing set. In
					// that case the result is null.
					if ( store == null && Values != null )
					{
						// The explicit cast throws if the item under this key is not a
						// NavigationWindowID.
						store = (Pelsara.MTF.UI.Windows.NavigationWindowID) Values.GetEnumItem ( "87d200b3d982d664096ed5194321626b" );
					}
					return store;
				}
			}		
			
			/// <summary>
			/// The foodShop windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.NavigationWindowID foodShop = null;
			
			/// <summary>
			/// The foodShop <see cref="Pelsara.MTF.UI.Windows.NavigationWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.NavigationWindowID FoodShop
			{
				get
				{
					if ( foodShop == null && Values != null )
					{
						foodShop = (Pelsara.MTF.UI.Windows.NavigationWindowID) Values.GetEnumItem ( "4c0066dbf62658540a64a56145bbb98c" );
					}
					return foodShop;
				}
			}		
			
			/// <summary>
			/// The clothingShop windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.NavigationWindowID clothingShop = null;
			
			/// <summary>
			/// The clothingShop <see cref="Pelsara.MTF.UI.Windows.NavigationWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.NavigationWindowID ClothingShop
			{
				get
				{
					if ( clothingShop == null && Values != null )
					{
						clothingShop = (Pelsara.MTF.UI.Windows.NavigationWindowID) Values.GetEnumItem ( "b84850d68fabddd4cb4573840bf64a27" );
					}
					return clothingShop;
				}
			}		
			
			/// <summary>
			/// The tamatown windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.NavigationWindowID tamatown = null;
			
			/// <summary>
			/// The tamatown <see cref="Pelsara.MTF.UI.Windows.NavigationWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.NavigationWindowID Tamatown
			{
				get
				{
					if ( tamatown == null && Values != null )
					{
						tamatown = (Pelsara.MTF.UI.Windows.NavigationWindowID) Values.GetEnumItem ( "8103f22d8ea97e041b547533bcbe16db" );
					}
					return tamatown;
				}
			}		
		}
	}
}
