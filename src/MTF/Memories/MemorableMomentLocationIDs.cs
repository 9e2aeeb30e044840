/*
 * Asset-backed enumeration of MemorableMomentLocationID values, created from the editor's Database
 * menu.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Memories
{
	[CreateAssetMenu(fileName = "MemorableMomentLocationIDs", menuName = "Database/MemorableMomentLocationIDs")]
	public class MemorableMomentLocationIDs : Enum<MemorableMomentLocationID>
	{
		
	}
}
