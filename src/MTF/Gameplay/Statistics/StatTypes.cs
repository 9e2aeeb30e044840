using Pelsara.Framework.Enums;
using System;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Statistics
{
    //asset
    [CreateAssetMenu(
        menuName = "Database/StatTypes",
        fileName = nameof(StatTypes)
    )]
    public class StatTypes : Enum<StatType>
    {
    }
}
