/*
 * Drives the panda bundle page, which sells three items and unlocks a free gift once all three are
 * owned. Ownership flags are never cached: each property asks the statistics service again on
 * every read. RefreshMarketPandaPage fills each item row with its flag, a localized price and a
 * purchase callback, then CheckePageZhuangTai updates the title colors and the gift button. A
 * successful purchase stores its flag, redraws its row, queues a one-item reward page and hands
 * CheckePageZhuangTai to that page. Claiming the free gift stores its flag before the reward page
 * opens.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 熊猫人礼包界面
/// </summary>

public class JinxMarketPanda : MonoBehaviour
{
	
	#region Inspector

	/// <summary>
	/// Each of these three objects must carry a JinxMarketPandaItem component, which the refresh
	/// methods fetch with GetComponent.
	/// </summary>
	[SerializeField] private	GameObject			GobjInfinitePower;
	[SerializeField] private	GameObject			GobjNoADsInFreecoin;
	[SerializeField] private	GameObject			GobjNoADsRebirth;
	[SerializeField] private	GameObject			GobjClose;
	[SerializeField] private	GameObject			Tittle;
	[SerializeField] private	GameObject			Gift;
	[SerializeField] private	GameObject			GobjGetGiftButton;
	[SerializeField] private	UILabel				LabFreeGift;
	/// <summary>
	/// After each successful purchase, this is told which item was bought, using a fixed identifier
	/// string.
	/// </summary>
	[SerializeField] private	JinxMarketSale		ShopMarketSale;

	#endregion
	
	#region Property
	
		//领取免费礼包
	private	 bool		 isGetFreeGift 
	{
		get
		{
			// Read on every access, so a flag set by a success callback shows up at once in later
			// checks.
			return MgGameStaticService.GetPandaItemState(
					JinxRoleServiceImpl.GET_PANDA_FREE_GIFT);
		}
	}

		//无限体力礼包
	private	 bool 		 FreePower
	{
		get
		{
			return MgGameStaticService.GetPandaItemState(
					JinxRoleServiceImpl.BUY_PANDA_FREEPOWER);
		}
	}
	
		//Freecoin免广礼包
	private	 bool 		 NoADsInFreecoin
	{
		get
		{
			return MgGameStaticService.GetPandaItemState(
					JinxRoleServiceImpl.BUY_PANDA_FREECOINNOAD);
		}
	}
	
		//复活免广礼包
	private	 bool  		 NoADsRebirth
	{
		get
		{
			return MgGameStaticService.GetPandaItemState(
					JinxRoleServiceImpl.BUY_PANDA_REBIRTHNOAD);
		}
	}
		//角色管理器
	private RoleService MgRoleService
	{
		get
		{
			return JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService();
		}
	}
		//游戏管理器
	private GameStatisticsService MgGameStaticService
	{
		get
		{
			return JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService();
		}
	}

	#endregion
	
	#region Method
		//刷新熊猫包界面
	public void RefreshMarketPandaPage()
	{
		RefreshInfinitePowerItme ();
		RefreshNoADsFreecoinItme ();
		RefreshNoADsRebirthItme ();
		// Runs after the item rows, so the title and gift button reflect the same flags the rows
		// just used.
		CheckePageZhuangTai ();
	}
	
		//购买确认会调用，检测更新界面
	private	 void CheckePageZhuangTai()
	{
		// The title is recolored only when all three items are owned; with any one missing, its
		// colors are left unchanged.
		if(FreePower && NoADsInFreecoin && NoADsRebirth)
		{
			allbought();
		}
		ChangeGiftButton ();
	}
		//当三个物品全部购买所做的事情
	private	 void allbought()
	{
		UISprite[] MySprites = Tittle.GetComponentsInChildren<UISprite> ();
		UILabel[] MyLabs = Tittle.GetComponentsInChildren<UILabel> ();
		UILabel[] GiftsLabs = Gift.GetComponentsInChildren<UILabel> ();
		for (int i = 0; i < GiftsLabs.Length; i++)
		{
			GiftsLabs[i].color = Color.white;
		}
		for (int i = 0; i < MySprites.Length; i++) 
		{
			MySprites[i].color = Color.white;
		}
		
		for (int i = 0; i < MyLabs.Length; i++) 
		{
			MyLabs[i].color = Color.white;
		}
	}
		//根据免费礼包的情况改变按钮状态
	private	 void ChangeGiftButton()	
	{
		if (isGetFreeGift) 
		{
			LabFreeGift.text = JinxServiceFactory.SharedJinxServiceFactory ().GetJinxGameDataService ().GetLanguage ("GOT");
		}else
		{
			LabFreeGift.text = JinxServiceFactory.SharedJinxServiceFactory ().GetJinxGameDataService ().GetLanguage ("FREE");
		}

		// The button and the label are exact complements. With all three owned and the gift
		// unclaimed, the button shows and the label hides. With any item missing, or the gift
		// already claimed, the label shows "FREE" or "GOT" instead.
		GobjGetGiftButton.SetActive (!isGetFreeGift && (FreePower && NoADsInFreecoin && NoADsRebirth));
		LabFreeGift.gameObject.SetActive (!FreePower || ! NoADsInFreecoin || !NoADsRebirth || isGetFreeGift);
	}
	#endregion
	

	#region Initialize

		//刷新界面
	private	 void RefreshInfinitePowerItme()
	{
		JinxMarketPandaItem myItem = GobjInfinitePower.GetComponent<JinxMarketPandaItem> ();
		// The same product key is passed to Purchase below, so the shown price and the purchased
		// product stay in step.
		string Price = JinxBillingService.SharedJinxBillingService.GetLocalizedPriceString("PANDA_FREEPOWER_GOODS_SALE","0");
		// The buy method is passed as the row's Action, so tapping the row's button starts that
		// item's purchase.
		myItem.RefreshItem (FreePower,Price,BuyInfinitePower);
	}

	private	 void RefreshNoADsFreecoinItme()
	{
		JinxMarketPandaItem myItem = GobjNoADsInFreecoin.GetComponent<JinxMarketPandaItem> ();
		string Price = JinxBillingService.SharedJinxBillingService.GetLocalizedPriceString("PANDA_FREECOIN_NOADS_GOODS_SALE","0");
		myItem.RefreshItem (NoADsInFreecoin, Price,BuyNoADsFreecoin);
	}

	private	 void RefreshNoADsRebirthItme()
	{
		JinxMarketPandaItem myItem = GobjNoADsRebirth.GetComponent<JinxMarketPandaItem> ();
		string Price = JinxBillingService.SharedJinxBillingService.GetLocalizedPriceString("PANDA_REBIRTH_NOADS_GOODS_SALE","0");
		myItem.RefreshItem (NoADsRebirth, Price,BuyNoADsRebirth);
	}
	#endregion
	
	#region Method
	

		//支付操作
	private	 void BuyInfinitePower()
	{
		JinxBillingService.SharedJinxBillingService.Purchase(
				"PANDA_FREEPOWER_GOODS_SALE", 
				BuyInfinitePowerSuccess, PayFail, 10001);

		// Logs which button was pressed as a one-hot triple. It follows the Purchase call instead
		// of sitting in the success callback, so it is logged whatever the payment outcome.
		FlurryStatisticsGame.ShopPandaPageAllBthDetail (1,0,0);
	}

	private	 void BuyNoADsFreecoin()
	{
		JinxBillingService.SharedJinxBillingService.Purchase(
			"PANDA_FREECOIN_NOADS_GOODS_SALE", 
			BuyNoADsFreecoinSuccess, PayFail, 10001);
		FlurryStatisticsGame.ShopPandaPageAllBthDetail (0,1,0);
	}

	private	 void BuyNoADsRebirth()
	{
		JinxBillingService.SharedJinxBillingService.Purchase(
			"PANDA_REBIRTH_NOADS_GOODS_SALE", 
			BuyNoADsRebirthSuccess, PayFail, 10001);
		FlurryStatisticsGame.ShopPandaPageAllBthDetail (0,0,1);
	}
		//免费礼包奖励列表

	private	 List<JinxReward> GetRewardList(List<JinxReward> _CurrectRewardList = null)
	{
		// The fixed gift list applies only when all three items are owned; any caller-supplied
		// rewards are appended after it.
		if (FreePower && NoADsInFreecoin && NoADsRebirth) 
		{
			string[] Rewards = new string[] { "e16_3;1", "e16_1;1", "q000;1600", "q001;120", "t000;1", "t002;1", "t003;1","goldticks;1" };
			List<JinxReward> RewardsToShow = new List<JinxReward> ();
			JinxReward Rewardtemp;
			string[] Strings;
			for (int i = 0; i < Rewards.Length; i++) 
			{
				// Each entry has the form "type;count". For example, "q000;1600" gives rewardType
				// "q000" and rewardCount 1600.
				Strings = Rewards [i].Split (';');
				Rewardtemp = new JinxReward ();
				Rewardtemp.rewardType = Strings [0];
				Rewardtemp.rewardCount = int.Parse (Strings [1]);
				RewardsToShow.Add (Rewardtemp);
			}
			if(_CurrectRewardList != null)
			{
				for (int i = 0; i < _CurrectRewardList.Count; i++) 
				{
					RewardsToShow.Add (_CurrectRewardList [i]);
				}
			}

			return RewardsToShow;
		} 
		else 
		{
			List<JinxReward> RewardsToShow = new List<JinxReward> ();
			for (int i = 0; i < _CurrectRewardList.Count; i++) 
			{
				RewardsToShow.Add (_CurrectRewardList [i]);
			}

			return RewardsToShow;
		}
	}

		//领取免费礼包
	private	 void GetTheFreeGift()
	{
		// Guarded by the unclaimed flag, so once the gift has been claimed, repeat calls do
		// nothing.
		if (FreePower && NoADsInFreecoin && NoADsRebirth && ! isGetFreeGift) 
		{
			MgGameStaticService.SetPandaItemState(JinxRoleServiceImpl.GET_PANDA_FREE_GIFT,true);
			// Called with no extra list, so only the fixed gift entries are shown.
			chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist(GetRewardList());
			chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage(CheckePageZhuangTai);
		}
	}

	#endregion

	#region Delegate
	
		//支付成功后调用
	private	 void BuyInfinitePowerSuccess(string payType= "")
	{
		// The flag is stored before the row refresh, so RefreshInfinitePowerItme reads it as owned
		// and shows the row as bought.
		MgGameStaticService.SetPandaItemState(JinxRoleServiceImpl.BUY_PANDA_FREEPOWER,true);
		List<JinxReward> Rewards = new List<JinxReward> ();
		JinxReward reward = new JinxReward ();
		reward.rewardType = "e16_0";
		reward.rewardCount = 1;
		Rewards.Add(reward);
		RefreshInfinitePowerItme ();
			//显示奖励界面
		chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist (Rewards);
		chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage (CheckePageZhuangTai);
		// Each success callback sends its own identifier: "Infinite_Power",
		// "Infinite_NoADsFreecoin" or "Infinite_NoADsRebirth".
		ShopMarketSale.SetNoADFreePowerButtonGotit ("Infinite_Power");
	}

	private	 void BuyNoADsFreecoinSuccess(string payType= "")
	{
		MgGameStaticService.SetPandaItemState(JinxRoleServiceImpl.BUY_PANDA_FREECOINNOAD,true);

		//存储购买成功状态
		List<JinxReward> Rewards = new List<JinxReward> ();
		JinxReward reward = new JinxReward ();
		reward.rewardType = "h00_16";
		reward.rewardCount = 1;
		Rewards.Add(reward);
		RefreshNoADsFreecoinItme ();
			//显示奖励界面
		chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist (Rewards);
		chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage (CheckePageZhuangTai);
		ShopMarketSale.SetNoADFreePowerButtonGotit ("Infinite_NoADsFreecoin");
	}

	private	 void BuyNoADsRebirthSuccess(string payType= "")
	{
		MgGameStaticService.SetPandaItemState(JinxRoleServiceImpl.BUY_PANDA_REBIRTHNOAD,true);
		List<JinxReward> Rewards = new List<JinxReward> ();
		JinxReward reward = new JinxReward ();
		reward.rewardType = "e16_2";
		reward.rewardCount = 1;
		Rewards.Add(reward);
		RefreshNoADsRebirthItme ();
			//显示奖励界面
		chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist (Rewards);
		chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage (CheckePageZhuangTai);
		ShopMarketSale.SetNoADFreePowerButtonGotit ("Infinite_NoADsRebirth");
	}
	
	private	 void PayFail(string payType= "")
	{
		// On failure only a popup is shown; no flag changes and no row is refreshed.
		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupPayFailed ();
	}
	#endregion
	
}
