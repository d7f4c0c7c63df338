/*
 * Supplies Soomla with a catalog of nineteen lifetime character goods, sold for real money through
 * the market, with no virtual currencies and no currency packs. Each good is built by _GetVG from
 * the GameParam name, description and cost at the same index. It uses one string as both its item
 * ID and its market product ID, which lets SoomlaIAPManager look items up either way.
 */
using UnityEngine;
using Soomla.Store;
using System.Collections.Generic;


/// <summary>
/// This class defines our game's economy, which includes virtual goods, virtual currencies, the
/// purchase type used in the game and virtual categories.
/// </summary>
public class SoomlaStoreAssets : IStoreAssets {

	/** Static Fields **/
	public static VirtualGood 
		COSTUME_2 = _GetVG(1),
		COSTUME_3 = _GetVG(2),
		COSTUME_4 = _GetVG(3),
		COSTUME_5 = _GetVG(4),
		COSTUME_6 = _GetVG(5),
		COSTUME_7 = _GetVG(6),
		COSTUME_8 = _GetVG(7),
		COSTUME_9 = _GetVG(8),
		COSTUME_10 = _GetVG(9),
		COSTUME_11 = _GetVG(10),
		COSTUME_12 = _GetVG(11),
		COSTUME_13 = _GetVG(12),
		COSTUME_14 = _GetVG(13),
		COSTUME_15 = _GetVG(14),
		COSTUME_16 = _GetVG(15),
		COSTUME_17 = _GetVG(16),
		COSTUME_18 = _GetVG(17),
		COSTUME_19 = _GetVG(18),
		COSTUME_20 = _GetVG(19);

	/** Static Fields **/
	public static VirtualCategory GENERAL = new VirtualCategory("General", new List<string>() {
			"clumsygolf_character_02",
			"clumsygolf_character_03",
			"clumsygolf_character_04",
			"clumsygolf_character_05",
			"clumsygolf_character_06",
			"clumsygolf_character_07",
			"clumsygolf_character_08",
			"clumsygolf_character_09",
			"clumsygolf_character_10",
			"clumsygolf_character_11",
			"clumsygolf_character_12",
			"clumsygolf_character_13",
			"clumsygolf_character_14",
			"clumsygolf_character_15",
			"clumsygolf_character_16",
			"clumsygolf_character_17",
			"clumsygolf_character_18",
			"clumsygolf_character_19",
			"clumsygolf_character_20"
		});

	/** IStoreAssets Implementation**/
	
	public int GetVersion() {
		return 1;
	}

	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{ };
	}
	
	public VirtualGood[] GetGoods() {
		// Lists the nineteen goods in ID order. GENERAL holds the same IDs as strings.
		return new VirtualGood[] { COSTUME_2, COSTUME_3, COSTUME_4, COSTUME_5, COSTUME_6, COSTUME_7, COSTUME_8, COSTUME_9, COSTUME_10, COSTUME_11, COSTUME_12,
		COSTUME_13, COSTUME_14, COSTUME_15, COSTUME_16, COSTUME_17, COSTUME_18, COSTUME_19, COSTUME_20 };
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{ };
	}
	
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{ GENERAL };
	}








    private static LifetimeVG _GetVG(int id)
    {
        // Index 0 and any index from 20 up give null, so only 1 to 19 yield a good. COSTUME_N is
        // _GetVG(N-1), e.g. _GetVG(1) is "clumsygolf_character_02".
        if (id <= 0 || id >= 20) return null;

        return new LifetimeVG(
            GameParam.names[id],
            GameParam.descriptions[id],
            _StringFromItemID(id),
            new PurchaseWithMarket(_StringFromItemID(id), (double)GameParam.moneyCost[id])
        );
    }

    /// <summary>
    /// Same mapping as SoomlaIAPManager._StringFromItemID: the number plus one, zero-padded to two
    /// digits.
    /// </summary>
    private static string _StringFromItemID(int itemID)
    {
        int startValue = itemID + 1;

        string endString = startValue + string.Empty;
        if (startValue < 10) { endString = "0" + endString; }

        return "clumsygolf_character_" + endString;
    }
}
