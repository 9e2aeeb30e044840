using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// The asset that lists the main window IDs; WindowID.Values finds it by its key.
    /// </summary>
    [CreateAssetMenu(menuName = "Database/WindowIDs", fileName = "WindowIDs")]
    public class WindowIDs : Enum<WindowID>
    {
    }
}
