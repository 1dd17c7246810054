/*
 * Shows a one-line message panel and a waiting spinner on the singleton. Awake builds, as bare
 * objects, any panel part the inspector left empty, and wires the close button by method name. The
 * gift popup converts rewards for chestPlayingUIManager, opens its reward page, and then writes
 * that manager's title.
 */
using UnityEngine;
using Analytics;

/// <summary>
/// 通用弹窗
/// 
/// 1、简单弹窗: 一行文字 + 关闭按钮 (MyButton → SimplePanelActualHide)
/// 2、菊花: 等待时转圈
/// 
/// 场景里没有放弹窗时, 第一次用到时创建 (跨场景保留)
/// </summary>
public class JinxCommonPopup : MonoSingleton<JinxCommonPopup>
{
	/// <summary>
	/// Alias of Instance for callers that use this name.
	/// </summary>
	public static JinxCommonPopup jinxCommonPopupInstance
	{
		get { return Instance; }
	}

	public GameObject SimplePanel;
	public UILabel LabSimpleContent;
	public GameObject Juhua;

	void Awake()
	{
		if (SimplePanel == null)
		{
			// Objects built here have no size, font or visuals set by this code.
			SimplePanel = NewChild(gameObject, "SimplePanel");
			LabSimpleContent = NewChild(SimplePanel, "LabContent").AddComponent<UILabel>();
			MyButton btnClose = NewChild(SimplePanel, "BtnClose").AddComponent<MyButton>();
			btnClose.target = gameObject;
			// MyButton is given the method as a string, so SimplePanelActualHide must keep this
			// exact name.
			btnClose.onClickName = "SimplePanelActualHide";
			SimplePanel.SetActive(false);
		}
		if (Juhua == null)
		{
			Juhua = NewChild(gameObject, "Juhua");
			Juhua.SetActive(false);
		}
	}

	static GameObject NewChild(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	#region 简单弹窗
	public void ShowSimplePopup(string content)
	{
		// A second call while the panel is open replaces the text; messages are not queued.
		LabSimpleContent.text = content;
		SimplePanel.SetActive(true);
	}

	//没有网络
	public void ShowSimplePopupCheckNetwork()
	{
		// The text is looked up on each call, so it follows the player's current language.
		ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_CheckNetwork"));
	}

	//支付失败
	public void ShowSimplePopupPayFailed()
	{
		ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_PayFailed"));
	}

	public void SimplePanelActualHide()
	{
		SimplePanel.SetActive(false);
	}
	#endregion

	#region 菊花
	/// <summary>
	/// isFreezeButton: 转圈时冻结所有 MyButton, 收起时解冻
	/// </summary>
	public void JuhuaShow(bool isFreezeButton)
	{
		Juhua.SetActive(true);
		// Freezing is a single static flag, not a count: one JuhuaHide(true) unfreezes buttons
		// even while another caller still shows the spinner.
		if (isFreezeButton)
		{
			MyButton.isFreeze = true;
		}
	}

	public void JuhuaHide(bool isFreezeButton)
	{
		// The spinner is hidden no matter how many callers showed it.
		Juhua.SetActive(false);
		if (isFreezeButton)
		{
			MyButton.isFreeze = false;
		}
	}
	#endregion

	#region 看广告得鱼人币
	private WatchADGetYRCoinPop watchADGetYRCoinPop;

	//第一次用到时创建
	public WatchADGetYRCoinPop WatchADGetYRCoinPop
	{
		get
		{
			if (watchADGetYRCoinPop == null)
			{
				// Created inactive, so callers must activate it themselves.
				watchADGetYRCoinPop = NewChild(gameObject, "WatchADGetYRCoinPop").AddComponent<WatchADGetYRCoinPop>();
				watchADGetYRCoinPop.gameObject.SetActive(false);
			}
			return watchADGetYRCoinPop;
		}
	}
	#endregion

	#region 礼包
	/// <summary>
	/// 礼包弹窗: 礼包的每一样经奖励界面发放并显示, 已拥有的 (重复得到的) 列在标题里; 关闭时调用 callBack
	/// </summary>
	public void ShowGiftPackagePopup(System.Collections.Generic.List<Reward> rewards, System.Collections.Generic.List<JinxReward> ownedRewards, System.Action callBack)
	{
		System.Collections.Generic.List<JinxReward> gifts = new System.Collections.Generic.List<JinxReward>();
		foreach (Reward reward in rewards)
		{
			JinxReward gift = new JinxReward();
			gift.rewardType = reward.rewardType;
			gift.rewardCount = reward.rewardCount;
			gifts.Add(gift);
		}
		// The rewards are copied into new JinxReward objects that carry only type and count, and
		// the list is set before the page is shown with callBack.
		chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist(gifts);
		chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage(callBack);
		string owned = string.Empty;
		foreach (JinxReward reward in ownedRewards)
		{
			// Example: owned types A and B build " A B", shown as the GOT text followed by ": A
			// B". An empty list clears the title.
			owned += " " + reward.rewardType;
		}
		// Written after ShowRewardPage, so this value replaces any title set during that call.
		chestPlayingUIManager.chestPlayingUIManagerInstance.LabTitle.text = owned.Length > 0 ? JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("GOT") + ":" + owned : string.Empty;
	}
	#endregion
}
