/*
 * Describes the store catalog handed to Soomla: five single-use hint packs, each bought through
 * the market, and no currencies, currency packs or categories. For each pack the item id and
 * market product id are the same string, and those ids are what IABController matches when
 * crediting hints.
 */
using UnityEngine;
using Soomla.Store;

public class WhiteoutStoreAssets :IStoreAssets 
{
	public int GetVersion() 
	{
		return 45;
	}

	/// <summary>
	/// Returns the five pack objects held in the static fields declared below, smallest first.
	/// </summary>
	public VirtualGood[] GetGoods() 
	{
		return new VirtualGood[] 
		{
			HINTS_10_PACK,
			HINTS_50_PACK,
			HINTS_100_PACK,
			HINTS_250_PACK,
			HINTS_1000_PACK
		};
	}

	public VirtualCurrency[] GetCurrencies() 
	{
		// Unused catalog parts return empty arrays rather than null.
		return new VirtualCurrency[0];
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() 
	{
		return new VirtualCurrencyPack[0];
	}

	public VirtualCategory[] GetCategories ()
	{
		return new VirtualCategory[0];
	}

	public const string HINTS_10_PACK_PRODUCT_ID = "10hintspack";

	public const string HINTS_10_PACK_ITEM_ID = "10hintspack";
	/// <summary>
	/// The item id is passed as both the name and the item id, with an empty description, and the
	/// pack is sold under the market product id declared just above it.
	/// </summary>
	public static VirtualGood HINTS_10_PACK = new SingleUseVG (
		HINTS_10_PACK_ITEM_ID,
		"",
		HINTS_10_PACK_ITEM_ID,
		new PurchaseWithMarket (HINTS_10_PACK_PRODUCT_ID, 0.99));

	public const string HINTS_50_PACK_PRODUCT_ID = "50hintspack";

	public const string HINTS_50_PACK_ITEM_ID = "50hintspack";
	public static VirtualGood HINTS_50_PACK = new SingleUseVG (
		HINTS_50_PACK_ITEM_ID,
		"",
		HINTS_50_PACK_ITEM_ID,
		new PurchaseWithMarket (HINTS_50_PACK_PRODUCT_ID, 0.99));

	public const string HINTS_100_PACK_PRODUCT_ID = "100hintspack";

	public const string HINTS_100_PACK_ITEM_ID = "100hintspack";
	public static VirtualGood HINTS_100_PACK = new SingleUseVG (
		HINTS_100_PACK_ITEM_ID,
		"",
		HINTS_100_PACK_ITEM_ID,
		new PurchaseWithMarket (HINTS_100_PACK_PRODUCT_ID, 0.99));

	public const string HINTS_250_PACK_PRODUCT_ID = "250hintspack";

	public const string HINTS_250_PACK_ITEM_ID = "250hintspack";
	public static VirtualGood HINTS_250_PACK = new SingleUseVG (
		HINTS_250_PACK_ITEM_ID,
		"",
		HINTS_250_PACK_ITEM_ID,
		new PurchaseWithMarket (HINTS_250_PACK_PRODUCT_ID, 0.99));

	public const string HINTS_1000_PACK_PRODUCT_ID = "1000hintspack";

	public const string HINTS_1000_PACK_ITEM_ID = "1000hintspack";
	/// <summary>
	/// Same pattern as the other packs; IABController adds 1000 hints when this id is purchased.
	/// </summary>
	public static VirtualGood HINTS_1000_PACK = new SingleUseVG (
		HINTS_1000_PACK_ITEM_ID,
		"",
		HINTS_1000_PACK_ITEM_ID,
		new PurchaseWithMarket (HINTS_1000_PACK_PRODUCT_ID, 0.99));
}
