/*
 * Sends virtual transaction events for currency gains and for item purchases or rewards, each
 * linked to the UUID of the most recent analytics event. Amounts go into fixed slots for coins,
 * diamonds, hard items and food items, and the unused slots are sent as zero or empty.
 */
using Pelsara.Framework.Services;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Items;
using Pelsara.MTF.Store;

namespace Pelsara.MTF.Analytics
{
	public static class VirtualTransactionEvents
	{
		/// <summary>
		/// Empty before any analytics event has been sent.
		/// </summary>
		static string LastEventUUID
		{
			get
			{
				var metaData = Services.AnalyticsService.LastEventMetaData;

				return metaData.HasValue ? Services.AnalyticsService.LastEventMetaData.Value.eventUUID : string.Empty;
			}
		}

		public static void SendAddCurrency(VirtualTransactionEvent.VirtualTransactionType transactionType, CurrencyID currencyID, int amount)
		{
			// Only the matching slot gets the amount: 50 diamonds send coins 0 and diamonds 50,
			// and any other currency sends both as 0.
			var coins = currencyID == CurrencyID.Coins ? amount : 0;
			var diamonds = currencyID == CurrencyID.Diamonds ? amount : 0;

			VirtualTransactionEvent.Send(LastEventUUID, transactionType, coins, 0, diamonds, 0, 0, 0, string.Empty, 0, 0, string.Empty);
		}

		public static void SendAddItem(VirtualTransactionEvent.VirtualTransactionType transactionType, Item item, int amount = 1, Price price = null)
		{
			// If the price is null, it's a reward.
			var spentCoins = price == null || price.CurrencyID != CurrencyID.Coins ? 0 : price.Amount;
			var spentDiamonds = price == null || price.CurrencyID != CurrencyID.Diamonds ? 0 : price.Amount;

			var purchaseHardCount = 0;
			var purchaseFoodCount = 0;

			var purchaseHardName = string.Empty;
			var purchaseFoodName = string.Empty;

			// Food items fill the food slots; every other item fills the hard slots.
			if(item is FoodItem)
			{
				purchaseFoodCount = amount;
				purchaseFoodName = item.Name;
			}
			else
			{
				purchaseHardCount = amount;
				purchaseHardName = item.Name;
			}
			
			VirtualTransactionEvent.Send(LastEventUUID, transactionType, 0, spentCoins, 0, spentDiamonds, purchaseHardCount, 0, purchaseHardName, purchaseFoodCount, 0, purchaseFoodName);
		}

		/// <summary>
		/// The item class picks buy_food or buy_item, and the price's currency decides which spent
		/// slot is filled.
		/// </summary>
		public static void SendBuyItem(Item item, Price price, int amount = 1)
		{
			VirtualTransactionEvent.VirtualTransactionType transactionType;

			if(item is FoodItem)
			{
				transactionType = VirtualTransactionEvent.VirtualTransactionType.buy_food;
			}
			else
			{
				transactionType = VirtualTransactionEvent.VirtualTransactionType.buy_item;
			}

			SendAddItem(transactionType, item, amount, price);
		}
	}
}
