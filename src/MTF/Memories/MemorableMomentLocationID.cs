/*
 * Location ID that yields its MemorableMomentLocation component when the location is available,
 * and null otherwise.
 */
using Pelsara.MTF.Gameplay.Locations;

namespace Pelsara.MTF.Memories
{
	public class MemorableMomentLocationID : LocationID
	{
		public MemorableMomentLocation Location
		{
			get { return IsLocationAvailable ? (MemorableMomentLocation) Component : null; }
		}
	}
}
