/*
 * Holds a fixed pair of currency and amount, built only through the Currency factory, and checks
 * it against the active player's balance.
 */
using Pelsara.MTF.General;
using Pelsara.MTF.Player;

namespace Pelsara.MTF.Currencies
{
    /// <summary>
    /// An amount of one currency.
    /// </summary>
    public class Price
    {
        private readonly CurrencyID currencyID;
        private readonly int amount;

        private Price(CurrencyID currencyID, int amount)
        {
            this.currencyID = currencyID;
            this.amount = amount;
        }

        public static Price Currency(CurrencyID currencyID, int amount)
        {
            return new Price(currencyID, amount);
        }

        public CurrencyID CurrencyID
        {
            get { return currencyID; }
        }

        public int Amount
        {
            get { return amount; }
        }

        /// <summary>
        /// Whether the player holds at least this amount.
        /// </summary>
        public bool CanBePaid
        {
            // Compares with >=, so a balance equal to the amount can pay. Reading it creates the
            // player's entry for this currency if there is none yet.
            get { return Singleton<PlayerData>.Instance.Currencies[currencyID].Value >= amount; }
        }

        public override string ToString()
        {
            return amount + " " + currencyID;
        }
    }
}
