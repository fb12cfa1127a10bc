// Stand-in for the Unibill in-app billing plug-in, a billing service that is not here. It reads the
// game's inventory (Resources/unibillInventory.json) and answers unpaid: a purchase fails, a restore
// finds nothing, and no count goes up. Only a test's own call to PayForTests makes it pay.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Unibill.Impl;
using UnityEngine;

namespace Unibill.Impl
{
	public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR, UNIBILL_INITIALISED, UNIBILL_INITIALISED_NO_NETWORK }
}

namespace Unibill
{
	public sealed class PurchasableItem
	{
		public string Id, name, localizedTitle, localizedDescription, isoCurrencySymbol, localizedPriceString;
		public decimal priceInLocalCurrency;
		public bool AvailableToPurchase;
	}

	public sealed class PurchaseEvent
	{
		public PurchasableItem PurchasedItem;
		public string Receipt;
	}

	public sealed class PurchaseFailedEvent
	{
		public PurchasableItem PurchasedItem;
		public string Reason;
	}

	public static class Unibiller
	{
		static bool pays;
		static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

		public static event Action<UnibillState> onBillerReady;
		public static event Action<bool> onTransactionsRestored;
		public static event Action<PurchaseFailedEvent> onPurchaseFailed;
		public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
		/// <summary>
		/// Nothing in this stub raises this event, whereas in Unibill it reports a purchase that
		/// waits for approval before it is paid.
		/// </summary>
		public static event Action<PurchasableItem> onPurchaseDeferred;

		public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

		public static void Initialise()
		{
			TextAsset inventory = (TextAsset)Resources.Load("unibillInventory.json");
			AllPurchasableItems = JsonDocument.Parse(inventory.text).RootElement.GetProperty("items").EnumerateArray()
				.Select(i => new PurchasableItem
				{
					Id = i.GetProperty("id").GetString(),
					name = i.GetProperty("name").GetString(),
					localizedTitle = i.GetProperty("title").GetString(),
					localizedDescription = i.GetProperty("description").GetString(),
					isoCurrencySymbol = i.GetProperty("currency").GetString(),
					priceInLocalCurrency = i.GetProperty("price").GetDecimal(),
					localizedPriceString = i.GetProperty("price").GetDecimal() + " " + i.GetProperty("currency").GetString(),
					AvailableToPurchase = true
				}).ToArray();
			if (onBillerReady != null)
				onBillerReady(UnibillState.UNIBILL_INITIALISED);
		}

		// Not Unibill API: a test's own switch for a paying store.
		public static void PayForTests(bool paying)
		{
			pays = paying;
		}

		public static void initiatePurchase(PurchasableItem item, string developerPayload)
		{
			if (!pays)
			{
				if (onPurchaseFailed != null)
					onPurchaseFailed(new PurchaseFailedEvent { PurchasedItem = item, Reason = "the billing service is not here: nothing was paid" });
				return;
			}
			counts[item.Id] = GetPurchaseCount(item.Id) + 1;
			if (onPurchaseCompleteEvent != null)
				onPurchaseCompleteEvent(new PurchaseEvent { PurchasedItem = item, Receipt = "test receipt " + Guid.NewGuid() });
		}

		public static void restoreTransactions()
		{
			if (onTransactionsRestored != null)
				onTransactionsRestored(true);
		}

		public static int GetPurchaseCount(PurchasableItem item)
		{
			return GetPurchaseCount(item.Id);
		}

		public static int GetPurchaseCount(string id)
		{
			int n;
			return id != null && counts.TryGetValue(id, out n) ? n : 0;
		}

		internal static void Clear()
		{
			pays = false;
			counts.Clear();
			onBillerReady = null;
			onTransactionsRestored = null;
			onPurchaseFailed = null;
			onPurchaseCompleteEvent = null;
			onPurchaseDeferred = null;
			AllPurchasableItems = new PurchasableItem[0];
		}
	}
}
