// Stand-in for the billing plug-in's store-assets types: only the members the store-assets class in
// src/ and IABController use.
namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class VirtualCurrency
	{
	}

	public class VirtualCurrencyPack
	{
	}

	public class VirtualCategory
	{
	}

	public class PurchasableVirtualItem
	{
		public string ItemId;
		public PurchaseWithMarket PurchaseType;
	}

	public class VirtualGood : PurchasableVirtualItem
	{
	}

	/// <summary>
	/// A good that can be bought again and again.
	/// </summary>
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	/// <summary>
	/// Bought from the market under the product ID.
	/// </summary>
	public class PurchaseWithMarket
	{
		public string ProductId;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
		}
	}
}
