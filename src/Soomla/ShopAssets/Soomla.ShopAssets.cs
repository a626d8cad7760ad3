/*
 * Supplies the store catalog to Soomla: no currencies, goods, currency packs or categories, only
 * six non-consumable market items. Each item's id string is also its market product id, and prices
 * run from 2.00 to 5.00.
 */
using UnityEngine;
using Soomla;

namespace Soomla.ShopAssets
{
	public class ShopAssets : IStoreAssets
	{
		
		public int GetVersion() {
			return 55;
		}
		
		
		/// <summary>
		/// Each getter returns a new empty array rather than null, so callers can iterate it
		/// without a check.
		/// </summary>
		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{};
		}
		
		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{};
		}
		
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}
		
		/// <summary>
		/// Each id is passed twice below, once as the item id and once as the MarketItem product
		/// id.
		/// </summary>
		public const string AMMUNITION_ID1 = "ammunition1";
		public const string AMMUNITION_ID2 = "ammunition2";
		public const string AMMUNITION_ID3 = "ammunition3";
		public const string AMMUNITION_ID4 = "ammunition4";

		/// <summary>
		/// These two ids follow the same pattern as the ammunition ids, and both items are priced
		/// 2.00.
		/// </summary>
		public const string ALL_LEVELS_ID = "all_levels";

		public const string PRO_VERSION = "pro_version";

		/// <summary>
		/// The items are static, so every GetNonConsumableItems call hands out the same instances;
		/// the last MarketItem argument is the price.
		/// </summary>
		public static NonConsumableItem ITEM_AMMUNITION1 = new NonConsumableItem("title 1", "description 1", 
		                                                                         AMMUNITION_ID1, new PurchaseWithMarket(new MarketItem(AMMUNITION_ID1, MarketItem.Consumable.NONCONSUMABLE, 2.99)));
		public static NonConsumableItem ITEM_AMMUNITION2 = new NonConsumableItem("title 2", "description 2", 
		                                                                         AMMUNITION_ID2, new PurchaseWithMarket(new MarketItem(AMMUNITION_ID2, MarketItem.Consumable.NONCONSUMABLE, 2.00)));
		public static NonConsumableItem ITEM_AMMUNITION3 = new NonConsumableItem("title 3", "description 3", 
		                                                                         AMMUNITION_ID3, new PurchaseWithMarket(new MarketItem(AMMUNITION_ID3, MarketItem.Consumable.NONCONSUMABLE, 3.00)));
		public static NonConsumableItem ITEM_AMMUNITION4 = new NonConsumableItem("title 4", "description 4", 
		                                                                         AMMUNITION_ID4, new PurchaseWithMarket(new MarketItem(AMMUNITION_ID4, MarketItem.Consumable.NONCONSUMABLE, 5.00)));

		public static NonConsumableItem ITEM_ALL_LEVELS = new NonConsumableItem("title 5", "description 5", 
		                                                                     ALL_LEVELS_ID, new PurchaseWithMarket(new MarketItem(ALL_LEVELS_ID, MarketItem.Consumable.NONCONSUMABLE, 2.00)));
		
		public static NonConsumableItem ITEM_PRO_VERSION = new NonConsumableItem("title 6", "description 6", 
		                                                                     PRO_VERSION, new PurchaseWithMarket(new MarketItem(PRO_VERSION, MarketItem.Consumable.NONCONSUMABLE, 2.00)));
		
		
		/// <summary>
		/// Builds a new array on each call in a fixed order: the four ammunition items, then all
		/// levels, then pro version.
		/// </summary>
		public NonConsumableItem[] GetNonConsumableItems() { 
			return new NonConsumableItem[] { ITEM_AMMUNITION1, ITEM_AMMUNITION2, ITEM_AMMUNITION3, ITEM_AMMUNITION4, ITEM_ALL_LEVELS, ITEM_PRO_VERSION}; 
		}
	}
}
