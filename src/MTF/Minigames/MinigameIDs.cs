using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Minigames
{
    /// <summary>
    /// Asset that lists all MinigameID entries, in arcade order.
    /// </summary>
    [CreateAssetMenu(menuName = "Database/MinigameIDs", fileName = "MinigameIDs")]
    public class MinigameIDs : Enum<MinigameID>
    {
    }
}
