/*
 * Binds categories to phase GUIs through the generic ItemDictionaryGUI and adds no members of its
 * own.
 */
using Pelsara.MTF.UI.Generic;

namespace Pelsara.MTF.UI.EvolutionTree
{
	public class EvolutionTreePhaseGUIs : ItemDictionaryGUI<EvolutionTreeCategory, EvolutionTreePhaseGUI>
	{
	}
}
