using Pelsara.MTF.General;

namespace Pelsara.MTF.Activities.Bathing
{
    /// <summary>
    /// The bathtub in the bathroom; tapping it (its OpenWindowOnClick child) opens the bathing
    /// window.
    /// </summary>
    public class BathingArea : SingletonBehaviour<BathingArea>
    {
    }
}
