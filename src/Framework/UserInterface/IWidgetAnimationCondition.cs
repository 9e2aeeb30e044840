using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Condition a widget exposes to say whether it may show.
    /// </summary>
    public interface IWidgetAnimationCondition
    {
        bool CanShow {get;}
    }
}
