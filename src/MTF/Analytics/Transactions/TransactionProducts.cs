/*
 * Builds the product payload of a transaction event as a dictionary that serializes to JSON. One
 * constructor describes a single store item under "items", with amount 1, its name and a type
 * chosen by the item's class. The other records the localized price and ISO currency code under
 * "realCurrency". Each IDictionary member forwards to the inner dictionary, so the object can be
 * serialized and passed wherever a plain dictionary is expected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DeltaDNA.MiniJSON;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Store;
using UnityEngine;
using UnityEngine.Purchasing;
using Object = System.Object;

namespace Pelsara.MTF.Analytics.Transactions
{
	[Serializable]
	public class TransactionProducts : IDictionary
	{
		readonly Dictionary<string, object> contents = new Dictionary<string, object>();

		public TransactionProducts(StoreItem storeItem)
		{
			// "items" holds a one-element array whose entry wraps the item fields under "item";
			// the inner dictionary is read back out of innerStore so it can be filled in.
			var innerStore = new Dictionary<string, object> { { "item", new Dictionary<string, object>() } };

			contents.Add("items", new[] { innerStore });

			var item = (Dictionary<string, object>)innerStore["item"];

			item["itemAmount"] = 1;
			item["itemName"] = storeItem.Name;

			string itemType = null;

			var currencyStoreItem = storeItem as CurrencyStoreItem;

			// Coins count as soft currency; any other currency counts as hard currency.
			if(currencyStoreItem != null)
			{
				if (currencyStoreItem.CurrencyID == CurrencyID.Coins)
				{
					itemType = "soft_currency";
				}
				else
				{
					itemType = "hard_currency";
				}
			}

			var coinDoublerStoreItem = storeItem as CoinDoublerStoreItem;

			// This check runs after the currency one, so its type wins if both match.
			if (coinDoublerStoreItem != null)
			{
				itemType = "coin_doubler";
			}

			// Items that match neither class are still sent with type "unknown", and a warning is
			// logged.
			if (itemType == null)
			{
				Debug.LogWarning( "No itemType found for store item: " + storeItem );
				itemType = "unknown";
			}

			item["itemType"] = itemType;
		}

		public TransactionProducts(ProductMetadata productPrice)
		{
			var realCurrency = new Dictionary<string, object>();

			realCurrency["realCurrencyAmount"] = productPrice.localizedPrice;
			realCurrency["realCurrencyType"] = productPrice.isoCurrencyCode;

			contents.Add("realCurrency", realCurrency);
		}
		
		public override string ToString()
		{
			// Json.Serialize treats this object as a dictionary, so the output is the JSON of
			// contents.
			return Json.Serialize(this);
		}

		bool IDictionary.Contains(object key) { return ((IDictionary)contents).Contains(key); }
		void IDictionary.Add(object key, object value) { ((IDictionary)contents).Add(key, value); }
		void IDictionary.Clear() { ((IDictionary)contents).Clear(); }
		IDictionaryEnumerator IDictionary.GetEnumerator() { return ((IDictionary)contents).GetEnumerator(); }
		void IDictionary.Remove(object key) { ((IDictionary)contents).Remove(key); }
		object IDictionary.this[object key]
		{
			get { return ((IDictionary)contents)[key]; }
			set { ((IDictionary)contents)[key] = value; }
		}
		ICollection IDictionary.Keys { get { return ((IDictionary)contents).Keys; } }
		ICollection IDictionary.Values { get { return ((IDictionary)contents).Values; } }
		bool IDictionary.IsReadOnly { get { return ((IDictionary)contents).IsReadOnly; } }
		bool IDictionary.IsFixedSize { get { return ((IDictionary)contents).IsFixedSize; } }
		IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerable)contents).GetEnumerator(); }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)contents).CopyTo(array, index); }
		int ICollection.Count { get { return ((ICollection)contents).Count; } }
		object ICollection.SyncRoot { get { return ((ICollection)contents).SyncRoot; } }
		bool ICollection.IsSynchronized { get { return ((ICollection)contents).IsSynchronized; } }
	}
}
