// Stand-in for the Soomla Store SDK (namespace Soomla.Store): SoomlaStore, StoreInfo,
// StoreInventory and StoreEvents. Billing answers unpaid and at once (no later frame):
//  - a market purchase raises OnMarketPurchaseStarted, then OnMarketPurchaseCancelled; nothing is paid
//    or granted;
//  - a restore raises OnRestoreTransactionsStarted, then OnRestoreTransactionsFinished(true) with
//    nothing new, and from then on TransactionsAlreadyRestored() is true;
//  - every balance is 0, unless a test grants an item with StoreInventory.GiveItem(itemId, amount).
// Each step prints a line. SoomlaStore.StandInReset() forgets balances and the restored flag.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public class StoreEvents : MonoBehaviour
    {
#pragma warning disable 0067
        public static event Action OnSoomlaStoreInitialized;
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static event Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static event Action<PurchasableVirtualItem> OnMarketRefund;
        public static event Action<EquippableVG> OnGoodEquipped;
        public static event Action<EquippableVG> OnGoodUnEquipped;
        public static event Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
        public static event Action OnBillingSupported;
        public static event Action OnBillingNotSupported;
        public static event Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
        public static event Action<PurchasableVirtualItem> OnItemPurchaseStarted;
        public static event Action<int> OnUnexpectedStoreError;
        public static event Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
        public static event Action<VirtualGood, int, int> OnGoodBalanceChanged;
        public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static event Action OnRestoreTransactionsStarted;
        public static event Action<bool> OnRestoreTransactionsFinished;
        public static event Action OnIabServiceStarted;
        public static event Action OnIabServiceStopped;
#pragma warning restore 0067

        // Only some events have a cause in the stand-in (no payment ever completes, nothing is
        // equipped or refunded); the others stay declared for the game's listeners.
        internal static void RaiseSoomlaStoreInitialized() { if (OnSoomlaStoreInitialized != null) OnSoomlaStoreInitialized(); }
        internal static void RaiseMarketPurchaseStarted(PurchasableVirtualItem pvi) { if (OnMarketPurchaseStarted != null) OnMarketPurchaseStarted(pvi); }
        internal static void RaiseMarketPurchaseCancelled(PurchasableVirtualItem pvi) { if (OnMarketPurchaseCancelled != null) OnMarketPurchaseCancelled(pvi); }
        internal static void RaiseUnexpectedStoreError(int error) { if (OnUnexpectedStoreError != null) OnUnexpectedStoreError(error); }
        internal static void RaiseGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) { if (OnGoodBalanceChanged != null) OnGoodBalanceChanged(good, balance, amountAdded); }
        internal static void RaiseCurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded) { if (OnCurrencyBalanceChanged != null) OnCurrencyBalanceChanged(currency, balance, amountAdded); }
        internal static void RaiseRestoreTransactionsStarted() { if (OnRestoreTransactionsStarted != null) OnRestoreTransactionsStarted(); }
        internal static void RaiseRestoreTransactionsFinished(bool success) { if (OnRestoreTransactionsFinished != null) OnRestoreTransactionsFinished(success); }
        internal static void RaiseIabServiceStarted() { if (OnIabServiceStarted != null) OnIabServiceStarted(); }
        internal static void RaiseIabServiceStopped() { if (OnIabServiceStopped != null) OnIabServiceStopped(); }
    }

    public static class SoomlaStore
    {
        private static bool s_restored = false;

        public static void Initialize(IStoreAssets storeAssets)
        {
            StoreInfo.SetStoreAssets(storeAssets);
            _Print("initialized with " + StoreInfo.ItemCount + " items; billing answers unpaid");
            StoreEvents.RaiseSoomlaStoreInitialized();
        }

        public static void StartIabServiceInBg()
        {
            _Print("billing service started");
            StoreEvents.RaiseIabServiceStarted();
        }

        public static void StopIabServiceInBg()
        {
            _Print("billing service stopped");
            StoreEvents.RaiseIabServiceStopped();
        }

        public static bool TransactionsAlreadyRestored()
        {
            return s_restored;
        }

        /// <summary>Finishes at once with nothing to restore.</summary>
        public static void RestoreTransactions()
        {
            _Print("restore transactions: nothing to restore");
            StoreEvents.RaiseRestoreTransactionsStarted();
            s_restored = true;
            StoreEvents.RaiseRestoreTransactionsFinished(true);
        }

        public static void RefreshInventory()
        {
            _Print("refresh inventory: no market purchases");
        }

        /// <summary>Test helper: every balance back to 0 and transactions not restored yet.</summary>
        public static void StandInReset()
        {
            s_restored = false;
            StoreInventory.ClearBalances();
        }

        internal static void _Print(string line)
        {
            EngineHost.Output.WriteLine("[Soomla] " + line);
        }
    }

    public static class StoreInfo
    {
        private static readonly Dictionary<string, VirtualItem> s_itemsById = new Dictionary<string, VirtualItem>();

        internal static int ItemCount
        {
            get { return s_itemsById.Count; }
        }

        internal static void SetStoreAssets(IStoreAssets storeAssets)
        {
            s_itemsById.Clear();
            if (storeAssets == null)
                return;

            _AddAll(storeAssets.GetCurrencies());
            _AddAll(storeAssets.GetGoods());
            _AddAll(storeAssets.GetCurrencyPacks());
        }

        private static void _AddAll(VirtualItem[] items)
        {
            if (items == null)
                return;

            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] != null)
                    s_itemsById[items[i].ItemId] = items[i];
            }
        }

        /// <summary>The item with this id, or null when the store assets have none.</summary>
        public static VirtualItem GetItemByItemId(string itemId)
        {
            VirtualItem item = null;
            if (itemId != null)
                s_itemsById.TryGetValue(itemId, out item);
            return item;
        }

        /// <summary>The item sold through the market under this product id, or null.</summary>
        public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
        {
            foreach (VirtualItem item in s_itemsById.Values)
            {
                PurchasableVirtualItem pvi = item as PurchasableVirtualItem;
                if (pvi == null)
                    continue;

                PurchaseWithMarket market = pvi.PurchaseType as PurchaseWithMarket;
                if (market != null && market.MarketItem != null && market.MarketItem.ProductId == productId)
                    return pvi;
            }

            return null;
        }
    }

    public static class StoreInventory
    {
        private static readonly Dictionary<string, int> s_balances = new Dictionary<string, int>();

        /// <summary>0 unless a test granted the item with GiveItem.</summary>
        public static int GetItemBalance(string itemId)
        {
            int balance = 0;
            if (itemId != null)
                s_balances.TryGetValue(itemId, out balance);
            return balance;
        }

        /// <summary>Unpaid: a market purchase starts and ends cancelled; nothing is granted.</summary>
        public static void BuyItem(string itemId)
        {
            PurchasableVirtualItem pvi = StoreInfo.GetItemByItemId(itemId) as PurchasableVirtualItem;
            if (pvi == null)
            {
                SoomlaStore._Print("buy " + itemId + ": no such item");
                StoreEvents.RaiseUnexpectedStoreError(0);
                return;
            }

            SoomlaStore._Print("buy " + itemId + ": market purchase cancelled (unpaid)");
            StoreEvents.RaiseMarketPurchaseStarted(pvi);
            StoreEvents.RaiseMarketPurchaseCancelled(pvi);
        }

        /// <summary>Test knob, the only way anything is owned: adds amount to the item's balance.</summary>
        public static void GiveItem(string itemId, int amount)
        {
            int balance = GetItemBalance(itemId) + amount;
            s_balances[itemId] = balance;
            SoomlaStore._Print("give " + amount + " x " + itemId + " (balance " + balance + ")");

            VirtualItem item = StoreInfo.GetItemByItemId(itemId);
            if (item is VirtualGood)
                StoreEvents.RaiseGoodBalanceChanged((VirtualGood)item, balance, amount);
            else if (item is VirtualCurrency)
                StoreEvents.RaiseCurrencyBalanceChanged((VirtualCurrency)item, balance, amount);
        }

        internal static void ClearBalances()
        {
            s_balances.Clear();
        }
    }
}
