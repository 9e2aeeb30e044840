using Pelsara.Framework.Enums;
using Pelsara.MTF.Gameplay.Statistics;
using UnityEngine;

namespace Pelsara.MTF.UI.Windows
{
    [CreateAssetMenu(menuName = "Database/RoomWindowIDs", fileName = "RoomWindowIDs")]
    public class RoomWindowIDs : Enum<RoomWindowID>
    {
        /// <summary>
        /// The room whose button shows this stat, or null when no room does.
        /// </summary>
        public static RoomWindowID FindByStatType(StatType statType)
        {
            for (int i = 0; i < RoomWindowID.Values.Count; i++)
            {
                if (RoomWindowID.Values[i].StatType == statType)
                {
                    return RoomWindowID.Values[i];
                }
            }
            return null;
        }
    }
}
