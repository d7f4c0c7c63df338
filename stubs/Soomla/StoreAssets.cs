// Stand-in for the Soomla Store SDK (namespace Soomla.Store): the virtual item classes and
// IStoreAssets. Plain data holders. No market price is known, so every MarketItem has an empty
// MarketPriceAndCurrency.
using System.Collections.Generic;

namespace Soomla.Store
{
    /// <summary>
    /// Items here hold only the name, description, id and purchase type they are built with; unlike
    /// Soomla's items, they have no give, take or balance methods of their own, and balances live
    /// in StoreInventory instead.
    /// </summary>
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public abstract class VirtualItem
    {
        protected VirtualItem(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public string ItemId { get; private set; }
    }

    public abstract class PurchaseType
    {
    }

    /// <summary>Bought with real money through the market (here: never paid).</summary>
    public class PurchaseWithMarket : PurchaseType
    {
        public PurchaseWithMarket(string productId, double price)
        {
            MarketItem = new MarketItem(productId, price);
        }

        public MarketItem MarketItem { get; private set; }
    }

    public class MarketItem
    {
        public MarketItem(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }

        public string ProductId { get; private set; }

        /// <summary>The price given by the game's assets.</summary>
        public double Price { get; private set; }

        /// <summary>Empty: the stand-in has no market to ask for a localized price.</summary>
        public string MarketPriceAndCurrency
        {
            get { return string.Empty; }
        }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }

        public PurchaseType PurchaseType { get; private set; }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    /// <summary>A good bought once and kept.</summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class EquippableVG : LifetimeVG
    {
        public EquippableVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class UpgradeVG : LifetimeVG
    {
        public UpgradeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId)
            : base(name, description, itemId)
        {
        }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public VirtualCurrencyPack(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class VirtualCategory
    {
        public VirtualCategory(string name, List<string> goodItemIds)
        {
            Name = name;
            GoodItemIds = goodItemIds;
        }

        public string Name { get; private set; }

        public List<string> GoodItemIds { get; private set; }
    }
}
