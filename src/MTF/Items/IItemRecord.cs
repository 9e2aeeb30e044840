/*
 * Shared cost columns for item records: currency, price and starting count.
 */
using Pelsara.MTF.Currencies;

namespace Pelsara.MTF.Items
{
    /// <summary>
    /// Marked with the SharedColumnSet attribute from the sheets framework.
    /// </summary>
    [Pelsara.Framework.Sheets.SharedColumnSet]
    public interface IItemRecord
    {
        CurrencyID CurrencyID { get; }
        int Cost { get; }
        int InitialOwnedCount { get; }
    }
}
