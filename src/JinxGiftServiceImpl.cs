/*
 * Loads the gift table once, when the object is built, into public fields, and records whether the
 * gift was bought as a 1/0 PlayerPrefs flag that is saved at once.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 礼包, 内容表 Resources/JinxGift.json: 三样礼物 (奖励类型与数量) 和名字底图的样式 bgidx
/// </summary>
public class JinxGiftServiceImpl : JinxGiftService
{
	public const string GIFT_TABLE_PATH = "JinxGift";
	public const string GIFT_PURCHASE_KEY = "JINX_GIFT_PURCHASE";

	public string gift1;
	public int count1;
	public string gift2;
	public int count2;
	public string gift3;
	public int count3;
	public int bgidx;

	public JinxGiftServiceImpl()
	{
		// Every key must be present, and the counts and bgidx must be JSON integers, because
		// LitJson's casts are strict; a missing key or a real number makes the constructor throw.
		JsonData gift = JsonMapper.ToObject(Resources.Load<TextAsset>(GIFT_TABLE_PATH).text);
		gift1 = (string)gift["gift1"];
		count1 = (int)gift["count1"];
		gift2 = (string)gift["gift2"];
		count2 = (int)gift["count2"];
		gift3 = (string)gift["gift3"];
		count3 = (int)gift["count3"];
		bgidx = (int)gift["bgidx"];
	}

	public void setPurchase(bool isPurchase)
	{
		PlayerPrefs.SetInt(GIFT_PURCHASE_KEY, isPurchase ? 1 : 0);
		PlayerPrefs.Save();
	}
}
