// Stand-in for the Soomla store SDK (billing). No store can be reached here: a purchase is only
// printed and the item stays unowned; only a test's own call may mark an item owned.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		NonConsumableItem[] GetNonConsumableItems();
	}

	public class VirtualCurrency { }

	public class VirtualGood { }

	public class VirtualCurrencyPack { }

	public class VirtualCategory { }

	public class PurchasableVirtualItem
	{
		public string ItemId;
	}

	public class NonConsumableItem : PurchasableVirtualItem
	{
		public string Name;
		public string Description;
		public PurchaseType PurchaseType;

		public NonConsumableItem(string name, string description, string itemId, PurchaseType purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public class MarketItem
	{
		public enum Consumable { NONCONSUMABLE, CONSUMABLE, SUBSCRIPTION }

		public string ProductId;
		public Consumable consumable;
		public double Price;

		public MarketItem(string productId, Consumable consumable, double price)
		{
			ProductId = productId;
			this.consumable = consumable;
			Price = price;
		}
	}

	public static class StoreEvents
	{
		public static event Action<PurchasableVirtualItem> OnItemPurchased;
		public static event Action<string> OnUnexpectedErrorInStore;
		public static event Action OnStoreControllerInitialized;

		internal static void ItemPurchased(PurchasableVirtualItem item) { if (OnItemPurchased != null) OnItemPurchased(item); }
		internal static void Initialized() { if (OnStoreControllerInitialized != null) OnStoreControllerInitialized(); }
		internal static void UnexpectedError(string message) { if (OnUnexpectedErrorInStore != null) OnUnexpectedErrorInStore(message); }
	}

	public static class StoreController
	{
		internal static readonly Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();

		public static void Initialize(IStoreAssets assets)
		{
			// Only the non-consumable items are registered; unlike the real store, this stub never
			// reads the currencies, goods, packs or categories, and never checks the version.
			foreach (NonConsumableItem item in assets.GetNonConsumableItems()) items[item.ItemId] = item;
			StoreEvents.Initialized();
		}
	}

	public static class StoreInventory
	{
		static readonly HashSet<string> owned = new HashSet<string>();

		static StoreInventory() { Host.Resetting += owned.Clear; }

		public static bool NonConsumableItemExists(string itemId) { return owned.Contains(itemId); }

		/// <summary>Asks the store for the item; the stand-in store answers unpaid, so nothing changes.</summary>
		public static void BuyItem(string itemId)
		{
			Console.WriteLine("store: buy " + itemId + " requested; not paid, the item stays unowned");
			// Unlike the real store, which starts a billing flow, the only event this stub can
			// raise is the error event, and only for an id not registered by Initialize.
			if (!StoreController.items.ContainsKey(itemId)) StoreEvents.UnexpectedError("unknown item " + itemId);
		}

		/// <summary>For tests only: the store reports the item as owned, raising OnItemPurchased.</summary>
		public static void SetOwnedForTest(string itemId)
		{
			owned.Add(itemId);
			StoreEvents.ItemPurchased(StoreController.items.ContainsKey(itemId) ? StoreController.items[itemId] : new PurchasableVirtualItem { ItemId = itemId });
		}
	}
}
