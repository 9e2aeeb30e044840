using Pelsara.MTF.Objectives;
using Pelsara.MTF.UI.Generic;

namespace Pelsara.MTF.UI.Objectives
{
    /// <summary>
    /// A list of objective rows.
    /// </summary>
    public class ObjectiveGUIs : ItemDictionaryGUI<Objective, ObjectiveGUI>
    {
    }
}
