/*
 * Binds pet IDs to pet cells through the generic ItemDictionaryGUI and adds no members of its own.
 */
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.UI.Generic;

namespace Pelsara.MTF.UI.EvolutionTree
{
	public class EvolutionTreeTamagotchiGUIs : ItemDictionaryGUI<TamagotchiID, EvolutionTreeTamagotchiGUI>
	{
	}
}
