using UnityEngine.UI;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// An invisible graphic: it draws nothing and only catches taps, so that what lies under it
    /// gets none while it is enabled.
    /// </summary>
    public class RaycastTarget : Graphic
    {
    }
}
