// Stand-in for the billing plug-in's store and the market behind it: only the members GameController
// and IABController call. The market answers unpaid.
using System;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public static class SoomlaStore
	{
		internal static IStoreAssets assets;

		public static void Initialize(IStoreAssets storeAssets)
		{
			assets = storeAssets;
		}
	}

	public static class StoreEvents
	{
		// Handlers take the item bought and the purchase's payload.
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate {};
	}

	public static class StoreInventory
	{
		// Only a test's own call sets this; otherwise the market answers unpaid.
		internal static bool paid;

		public static void BuyItem(string itemId)
		{
			VirtualGood good = SoomlaStore.assets.GetGoods().First(item => item.ItemId == itemId);
			if (!paid)
			{
				Debug.Log("purchase of " + good.PurchaseType.ProductId + " did not go through: the market answered unpaid");
				return;
			}
			StoreEvents.OnItemPurchased(good, "");
		}
	}
}
