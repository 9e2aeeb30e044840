using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
	public partial class WindowID
	{
		/// <summary>
		/// Provides references to the minigame window IDs.
		/// </summary>
		public static class MinigameWindowIDs
		{
			/// <summary>
			/// The minigame window ID values
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowIDs values = null;
			
			/// <summary>
			/// The minigame window ID values
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowIDs Values
			{
				get
				{
					// This set is typed as RoomWindowIDs but uses a different registry key from
					// the room set. The object registered under this key must therefore be a
					// RoomWindowIDs, or the cast throws.
					if ( values == null )
					{
						values = (Pelsara.MTF.UI.Windows.RoomWindowIDs) EnumRegistry.GetEnum ( "ac166196ed685f54a8ba2c3427bf4256" );
					}
					return values;
				}
			}
			
			/// <summary>
			/// The pianoTiles windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowID pianoTiles = null;
			
			/// <summary>
			/// The pianoTiles <see cref="Pelsara.MTF.UI.Windows.RoomWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowID PianoTiles
			{
				get
				{
					// Returns null while the set is unregistered, and retries the lookup on each
					// access until an item is found.
					if ( pianoTiles == null && Values != null )
					{
						// The item must be a RoomWindowID, the same item type the room set uses.
						pianoTiles = (Pelsara.MTF.UI.Windows.RoomWindowID) Values.GetEnumItem ( "b53251d3761c01a47a490a80905937dd" );
					}
					return pianoTiles;
				}
			}		
			
			/// <summary>
			/// The planetHop windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowID planetHop = null;
			
			/// <summary>
			/// The planetHop <see cref="Pelsara.MTF.UI.Windows.RoomWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowID PlanetHop
			{
				get
				{
					if ( planetHop == null && Values != null )
					{
						planetHop = (Pelsara.MTF.UI.Windows.RoomWindowID) Values.GetEnumItem ( "9d1144741586be442825e2ef4bfa3228" );
					}
					return planetHop;
				}
			}		
			
			/// <summary>
			/// The matchThree windowID
			/// </summary>
			private static Pelsara.MTF.UI.Windows.RoomWindowID matchThree = null;
			
			/// <summary>
			/// The matchThree <see cref="Pelsara.MTF.UI.Windows.RoomWindowID" />
			/// </summary>
			public static Pelsara.MTF.UI.Windows.RoomWindowID MatchThree
			{
				get
				{
					if ( matchThree == null && Values != null )
					{
						matchThree = (Pelsara.MTF.UI.Windows.RoomWindowID) Values.GetEnumItem ( "5a660e3b7efb65141a3b3ed17f79de20" );
					}
					return matchThree;
				}
			}		
		}
	}
}
