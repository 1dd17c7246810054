/*
 * Builds the current Character from three sources: the JSON role table, the id chosen in the
 * player service, and the panda purchase flags in the statistics service. It also stores per-sale
 * ownership as 1/0 PlayerPrefs flags.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 角色与特惠礼包
/// 
/// 角色表 Resources/JinxRoleData.json: Characters[] (characterId, scoreMultiplier)
/// 熊猫礼包的购买状态记在统计服务 (GetPandaItemState), key 是这里的常量; 角色的特权就是这些状态
/// </summary>
public class JinxRoleServiceImpl : RoleService
{
	public const string ROLE_TABLE_PATH = "JinxRoleData";
	//熊猫礼包
	public const string BUY_PANDA_FREEPOWER = "JINX_BUY_PANDA_FREEPOWER";
	public const string BUY_PANDA_FREECOINNOAD = "JINX_BUY_PANDA_FREECOINNOAD";
	public const string BUY_PANDA_REBIRTHNOAD = "JINX_BUY_PANDA_REBIRTHNOAD";
	public const string GET_PANDA_FREE_GIFT = "JINX_GET_PANDA_FREE_GIFT";
	//后面接礼包ID
	public const string MARKET_SALE_OWN_KEY = "JINX_MARKET_SALE_OWN_";

	private JsonData characters;

	public Character GetDefaultCharacter()
	{
		if (characters == null)
		{
			// The Characters array is parsed on the first call and kept for the lifetime of this
			// instance.
			characters = JsonMapper.ToObject(Resources.Load<TextAsset>(ROLE_TABLE_PATH).text)["Characters"];
		}
		JinxServiceFactory factory = JinxServiceFactory.SharedJinxServiceFactory();
		int id = factory.GetJinxPlayerService().GetDefaultCharacterID();
		GameStatisticsService statistics = factory.GetGameStatisticsService();
		Character character = new Character();
		character.characterId = id;
		for (int i = 0; i < characters.Count; i++)
		{
			// Every entry is scanned without stopping, so with duplicate ids the last match wins.
			// With no match, scoreMultiplier keeps the initial value of Character.
			if ((int)characters[i]["characterId"] == id)
			{
				// LitJson returns real numbers as double, so the table must write the multiplier
				// as a real number such as 1.0; an integer 1 would fail this cast.
				character.scoreMultiplier = (float)(double)characters[i]["scoreMultiplier"];
			}
		}
		character.isInfinitePower = statistics.GetPandaItemState(BUY_PANDA_FREEPOWER);
		character.IsINNoADsInFreecoin = statistics.GetPandaItemState(BUY_PANDA_FREECOINNOAD);
		character.IsINNoADsRebirth = statistics.GetPandaItemState(BUY_PANDA_REBIRTHNOAD);
		return character;
	}

	public bool GetMarketSaleisOwn(string saleId)
	{
		return PlayerPrefs.GetInt(MARKET_SALE_OWN_KEY + saleId, 0) == 1;
	}

	public void SetMarketSaleisOwn(string saleId, bool isOwn)
	{
		PlayerPrefs.SetInt(MARKET_SALE_OWN_KEY + saleId, Convert.ToInt32(isOwn));
		PlayerPrefs.Save();
	}
}
