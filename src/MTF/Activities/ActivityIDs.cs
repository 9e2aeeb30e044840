using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Activities
{
    /// <summary>
    /// Asset that lists all ActivityID entries.
    /// </summary>
    [CreateAssetMenu(menuName = "Database/ActivityIDs", fileName = "ActivityIDs")]
    public class ActivityIDs : Enum<ActivityID>
    {
    }
}
