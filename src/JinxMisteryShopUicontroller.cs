/*
 * Buys one mystery-shop item: it looks the item up in the JSON table, checks and deducts diamonds
 * through the shared user-info service, then hands the reward to the chest reward screen.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 神秘商店: 商品表 Resources/JinxMisteryShop.json (商品ID -> 奖励与钻石价格)
/// 商品面板的名字是商品ID, 面板在本界面下第三层 (JinxMisteryShopGoodsPanelController)
/// </summary>
public class JinxMisteryShopUicontroller : MonoBehaviour
{
	public const string SHOP_TABLE_PATH = "JinxMisteryShop";

	/// <summary>
	/// 钻石够就扣钱并经奖励界面发放, 不够提示
	/// </summary>
	public void BuyTargetGood(int itemId)
	{
		// The table is loaded and parsed again on every purchase. Items are keyed by the id as a
		// string, so itemId 7 reads Goods["7"].
		JsonData good = JsonMapper.ToObject(Resources.Load<TextAsset>(SHOP_TABLE_PATH).text)["Goods"][itemId.ToString()];
		int price = (int)good["price"];
		JinxUserInfoService userInfo = JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService();
		// Only strictly fewer diamonds blocks the purchase: 100 diamonds against a price of 100
		// buys the item and leaves 0.
		if (userInfo.GetDiamondCount() < price)
		{
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_NeedMoreDiamond_Tips"));
			return;
		}
		userInfo.AddDiamondCount(-price);
		JinxReward reward = new JinxReward();
		reward.rewardType = (string)good["rewardType"];
		reward.rewardCount = (int)good["rewardCount"];
		chestPlayingUIManager.chestPlayingUIManagerInstance.ChestRwdShowNEW(reward, null);
	}
}
