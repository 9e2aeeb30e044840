using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Currencies
{
    /// <summary>
    /// Asset that lists all CurrencyID entries.
    /// </summary>
    [CreateAssetMenu(menuName = "Database/CurrencyIDs", fileName = "CurrencyIDs")]
    public class CurrencyIDs : Enum<CurrencyID>
    {
    }
}
