// Stand-in for the Soomla store (billing service, not rebuilt): one good is for sale, the remove-ads good, and
// every purchase answers unpaid; only a test's own call may set PurchasesPay, and then a purchase is reported
// to the listeners.
using System;
using UnityEngine;

namespace Soomla
{
    public static class SoomlaCore
    {
        public static readonly Store.VirtualGood[] goods = { new Store.VirtualGood { ItemId = "remove_ads" } };
    }
}

namespace Soomla.Store
{
    public class VirtualGood
    {
        public string ItemId;
    }

    public static class StoreInventory
    {
        /// <summary>False: the store answers unpaid. Only a test's own call sets it.</summary>
        public static bool PurchasesPay;

        public static event Action onItemPurchased;

        public static void BuyItem(string itemId)
        {
            if (!PurchasesPay)
            {
                Debug.Log("Store: " + itemId + " not bought (unpaid)");
                return;
            }
            Debug.Log("Store: " + itemId + " bought");
            onItemPurchased?.Invoke();
        }
    }
}
