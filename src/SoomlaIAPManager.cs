/*
 * Runs in-app purchases of character items through the Soomla store and converts between game item
 * numbers and store item IDs. Initialization creates the Soomla event GameObjects, subscribes the
 * listeners and starts the store with SoomlaStoreAssets. BuyItem and RestorePurchases keep their
 * caller's callback in a field, and the market-purchase and restore-finished listeners invoke it
 * later, so only the most recently stored callback is held. Item number n maps to the ID ending in
 * n+1, zero-padded to two digits, and restore scans cover numbers 1 to 19.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;
using Soomla;

public class SoomlaIAPManager : Manager
{
    // EVENT CALLBACKS
    public delegate void OnPurchaseSuccess(int itemID);
    /// <summary>
    /// Receives the game item numbers whose store balance is positive.
    /// </summary>
    public delegate void OnRestoreSuccess(List<int> restoredIDs);
    /// <summary>
    /// Pending callbacks. A later BuyItem or RestorePurchases call that stores a new one replaces
    /// the earlier one.
    /// </summary>
    private OnPurchaseSuccess m_onPurchaseSuccess = null;
    private OnRestoreSuccess m_onRestoreSuccess = null;

	// SoomlaIAPManager Instance
	private static SoomlaIAPManager s_instance = null;
	public static SoomlaIAPManager Instance { get { return s_instance; } }

	
    protected override void _Initialize(params object[] param)
    {
        s_instance = this;

        _InitializeStore();
    }

    protected override bool _HasInitialized()
    {
        // Always reports ready, without checking whether the store has finished starting.
        return true;
    }

    protected override void _Dispose()
    {
        s_instance = null;
    }



    ///////////////////////////////////////////////////////////////////////////

	private void _InitializeStore()
	{
		// Create the CoreEvents GameObject if you haven't already
		GameObject CE = new GameObject("CoreEvents");
		CE.AddComponent<CoreEvents>();

		// Create the StoreEvents GameObject if you haven't already
		GameObject SE = new GameObject("StoreEvents");
		SE.AddComponent<StoreEvents>();
		
		// Register the eventHandlers.
		StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitializedListener;
		// Every listener is subscribed before SoomlaStore.Initialize below, so any event raised
		// from then on reaches it. Only the market-purchase and restore-finished listeners do any
		// work.
		StoreEvents.OnMarketPurchase         += OnMarketPurchaseListener;
		StoreEvents.OnItemPurchased          += OnItemPurchasedListener;
		StoreEvents.OnMarketRefund           += OnMarketRefundListener;
		StoreEvents.OnGoodEquipped           += OnGoodEquippedListener;
		StoreEvents.OnGoodUnEquipped         += OnGoodUnequippedListener;
		StoreEvents.OnGoodUpgrade            += OnGoodUpgradeListener;
		StoreEvents.OnBillingSupported       += OnBillingSupportedListener;
		StoreEvents.OnBillingNotSupported    += OnBillingNotSupportedListener;
		StoreEvents.OnMarketPurchaseStarted  += OnMarketPurchaseStartedListener;
		StoreEvents.OnItemPurchaseStarted    += OnItemPurchaseStartedListener;
		StoreEvents.OnUnexpectedStoreError   += OnUnexpectedStoreErrorListener;
		StoreEvents.OnCurrencyBalanceChanged += OnCurrencyBalanceChangedListener;
		StoreEvents.OnGoodBalanceChanged     += OnGoodBalanceChangedListener;
		StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelledListener;
		StoreEvents.OnRestoreTransactionsStarted += OnRestoreTransactionsStartedListener;
		StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinishedListener;
		StoreEvents.OnIabServiceStarted      += OnIabServiceStartedListener;
		StoreEvents.OnIabServiceStopped      += OnIabServiceStoppedListener;

		// Start up the store
		SoomlaStore.Initialize(new SoomlaStoreAssets());
	}

	// To be used when entering/exiting levels
	public void StartStoreService()
	{
		// Start service for IAB
		Soomla.Store.SoomlaStore.StartIabServiceInBg ();
		SoomlaUtils.LogDebug ("SOOMLA LocalStoreEventHandler", "StartStoreService called!");
	}
	/// <summary>
	/// Counterpart of StartStoreService: it stops the background billing service and logs under the
	/// same tag.
	/// </summary>
	public void EndStoreService()
	{
		// Stop service for IAB
		Soomla.Store.SoomlaStore.StopIabServiceInBg ();
		SoomlaUtils.LogDebug ("SOOMLA LocalStoreEventHandler", "EndStoreService called!");
	}

	public void OnSoomlaStoreInitializedListener() {}

	public void OnMarketPurchaseListener(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) 
	{
		if(m_onPurchaseSuccess != null)
		{
			// Turns the store ID back into the game number, e.g. "clumsygolf_character_05" becomes
			// 4.
			m_onPurchaseSuccess(_IntFromItemID(pvi.ItemId));
		}
	}

	public void OnItemPurchasedListener(PurchasableVirtualItem pvi, string payload) {}

	public void OnMarketRefundListener(PurchasableVirtualItem pvi) {}

	public void OnGoodEquippedListener(EquippableVG good) {}

	public void OnGoodUnequippedListener(EquippableVG good) {}

	public void OnGoodUpgradeListener(VirtualGood good, UpgradeVG currentUpgrade) {}

	public void OnBillingSupportedListener() {}

	public void OnBillingNotSupportedListener() {}

	public void OnMarketPurchaseStartedListener(PurchasableVirtualItem pvi) {}

	public void OnItemPurchaseStartedListener(PurchasableVirtualItem pvi) {}

	public void OnMarketPurchaseCancelledListener(PurchasableVirtualItem pvi) {}

	public void OnUnexpectedStoreErrorListener(int error) {}

	public void OnCurrencyBalanceChangedListener(VirtualCurrency virtualCurrency, int balance, int amountAdded) {}

	public void OnGoodBalanceChangedListener(VirtualGood good, int balance, int amountAdded) {}

	public void OnRestoreTransactionsStartedListener() {}

    public void OnRestoreTransactionsFinishedListener(bool success)
    {
        // A failed restore calls nothing, so a callback stored by BuyItem or RestorePurchases
        // stays pending.
        if (success)
        {
            List<int> restoredIDs = new List<int>();
            // Numbers 1 to 19 map to IDs _02 through _20, the goods defined in SoomlaStoreAssets.
            // Number 0 is never checked.
            for(int i = 1; i < 20; i ++)
            {
                if(StoreInventory.GetItemBalance(_StringFromItemID(i)) > 0)
                {
                    restoredIDs.Add(i);
                }
            }

            if(m_onRestoreSuccess != null) m_onRestoreSuccess(restoredIDs);
        }
    }

	public void OnIabServiceStartedListener() {}
	
	public void OnIabServiceStoppedListener() {}


    public void BuyItem(int itemID, OnPurchaseSuccess onSuccess)
    {
        // Once transactions are restored, an owned item succeeds at once with no purchase.
        // Otherwise the callback is stored and the purchase starts.
        if(SoomlaStore.TransactionsAlreadyRestored())
        {
            if (StoreInventory.GetItemBalance(_StringFromItemID(itemID)) > 0)
            {
                onSuccess(itemID);
            }
            else
            {
                // Stored before StoreInventory.BuyItem, so the market-purchase listener finds it
                // when the purchase event fires.
                m_onPurchaseSuccess = onSuccess;
                StoreInventory.BuyItem(_StringFromItemID(itemID));
            }
        }
        else
        {
            // Before the first restore, ownership is unknown, so the check is deferred. The
            // closure runs when the restore finishes, then either succeeds for an item already
            // owned or starts the purchase.
            m_onRestoreSuccess = (List<int> restoredIDs) =>
            {
                if (restoredIDs == null) { return; }

                if (restoredIDs.Contains(itemID))
                {
                    onSuccess(itemID);
                }
                else
                {
                    m_onPurchaseSuccess = onSuccess;
                    StoreInventory.BuyItem(_StringFromItemID(itemID));
                }
            };
            SoomlaStore.RestoreTransactions();
        }
    }

    public void RestorePurchases(OnRestoreSuccess onSuccess)
    {
        // Stored first because both branches deliver their result through m_onRestoreSuccess.
        m_onRestoreSuccess = onSuccess;
        if(!SoomlaStore.TransactionsAlreadyRestored())
        {
            SoomlaStore.RestoreTransactions();
        }
        else
        {
            // When already restored, the method refreshes the inventory and answers synchronously,
            // using the same 1-to-19 balance scan as the restore listener.
            SoomlaStore.RefreshInventory();

            List<int> restoredIDs = new List<int>();
            for (int i = 1; i < 20; i++)
            {
                if (StoreInventory.GetItemBalance(_StringFromItemID(i)) > 0)
                {
                    restoredIDs.Add(i);
                }
            }

            if (m_onRestoreSuccess != null) m_onRestoreSuccess(restoredIDs);
        }
    }


    public string GetItemPrice(int id)
    {
        string result = string.Empty;

        // Online, the price string comes from the market item with this ID. Offline, the method
        // falls back to "US$" plus GameParam.moneyCost[id].
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            PurchasableVirtualItem soomlaItem = StoreInfo.GetPurchasableItemWithProductId(_StringFromItemID(id));

            if (soomlaItem != null)
            {
                // The cast holds for every good built in SoomlaStoreAssets, since each is created
                // with PurchaseWithMarket.
                MarketItem marketItem = ((PurchaseWithMarket)soomlaItem.PurchaseType).MarketItem;
                if (marketItem != null)
                {
                    result = marketItem.MarketPriceAndCurrency;
                }
            }
        }
        else
        {
            result = "US$" + GameParam.moneyCost[id];
        }

        // This also covers a missing item or an empty MarketPriceAndCurrency on the online path,
        // giving the same "US$" fallback.
        if (result == string.Empty) { return "US$" + GameParam.moneyCost[id]; }
        else return result;
    }








    /// <summary>
    /// Strips the fixed prefix and subtracts one: "clumsygolf_character_12" gives 11.
    /// Convert.ToInt32 throws if anything other than digits remains.
    /// </summary>
    private int _IntFromItemID(string itemID)
    {
        int returnInt = 0;
        string endString = string.Empty;
        endString = itemID.Replace("clumsygolf_character_", string.Empty);
        returnInt = System.Convert.ToInt32(endString) - 1;
    
        return returnInt;
    }

    /// <summary>
    /// Inverse of _IntFromItemID: it adds one and pads to two digits, so 4 gives
    /// "clumsygolf_character_05" and 9 gives "clumsygolf_character_10".
    /// </summary>
    private string _StringFromItemID(int itemID)
    {
        int startValue = itemID + 1;

        string endString = startValue + string.Empty;
        if (startValue < 10) { endString = "0" + endString; }

        string result = string.Empty;
        result = "clumsygolf_character_" + endString;

        return result;
    }

}
