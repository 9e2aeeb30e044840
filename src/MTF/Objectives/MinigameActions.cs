/*
 * Asset-menu collection holding the MinigameAction entries that MinigameAction.Values loads.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Objectives
{
	[CreateAssetMenu(menuName = "Database/MinigameActions", fileName = "MinigameActions")]
	public class MinigameActions : Enum<MinigameAction> {}
}
