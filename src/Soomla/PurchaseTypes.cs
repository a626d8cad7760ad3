/*
 * Models two ways to pay: through a market item, or by spending an amount of a virtual item found
 * by its ID. Both derive from an empty abstract base, so callers can hold either one as a
 * PurchaseType.
 */
using System;

namespace Soomla
{
    public abstract class PurchaseType {
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;

        public PurchaseWithMarket(string productId, double price) {
            // This shorthand always builds a consumable market item from the ID and price.
            MarketItem = new MarketItem(productId, MarketItem.Consumable.CONSUMABLE, price);
        }

        public PurchaseWithMarket(MarketItem marketItem) {
            MarketItem = marketItem;
        }
    }

    public class PurchaseWithVirtualItem : PurchaseType {

        public string ItemId;
        public Int32 Amount;

        public PurchaseWithVirtualItem(string itemId, Int32 amount) {
            ItemId = itemId;
            Amount = amount;
        }
    }
}
