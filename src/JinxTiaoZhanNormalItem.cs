/*
 * Draws one level reward cell and handles its actions. RefreshNomalItem reads the level's state
 * from the statistics service. SetNormalRewardItem then fills that state's icon, count and
 * level-number widgets and shows only that state's root object. SetNormalRewardItem also caches
 * CurReward and LevelIndex, which the claim, start, unlock-tip and ad-unlock handlers read later.
 * Until the first refresh, LevelIndex stays -1. Claiming a reward goes through the chest popup,
 * whose callback marks the reward as taken and redraws the cell in the PASS state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JinxTiaoZhanNormalItem : MonoBehaviour
{
	/// <summary>
	/// Each state has its own group of sprites, labels and a root object. Sprite and count setters
	/// skip null fields, so a group may leave some of them unassigned.
	/// </summary>
	[SerializeField]
	private UISprite SprNowICON;

	[SerializeField]
	private UISprite SprNowShadowICON;

	[SerializeField]
	private UISprite SprGetItICON;

	[SerializeField]
	private UISprite SprFeatureICON;

	[SerializeField]
	private UISprite SprPassICON;

	[SerializeField]
	private UILabel LabNowRewardCount;

	[SerializeField]
	private UILabel LabGetItRewardCount;

	[SerializeField]
	private UILabel LabFeatureRewardCount;

	[SerializeField]
	private UILabel LabPassRewardCount;

	[SerializeField]
	private UILabel LabPassLevelIndex;

	[SerializeField]
	private UILabel LabNowLevelIndex;

	[SerializeField]
	private UILabel LabGetITLevelIndex;

	[SerializeField]
	private UILabel LabFeatureLevelIndex;

	[SerializeField]
	private UILabel LabFeatureUnlockLevel;

	[SerializeField]
	private GameObject GobjNow;

	[SerializeField]
	private GameObject GobjGetIt;

	[SerializeField]
	private GameObject GobjFeature;

	[SerializeField]
	private GameObject GobjPass;

	[SerializeField]
	private GameObject GobjPassRewardDetail;

	[SerializeField]
	private GameObject GobjDarkModeEye;

	[SerializeField]
	private GameObject GobjFeatureUnlock;

	[SerializeField]
	private GameObject GobjWatchADSkip;

	/// <summary>
	/// Both fields are set only in SetNormalRewardItem. The reward, ad and level-start actions all
	/// rely on LevelIndex.
	/// </summary>
	private JinxReward CurReward;

	private int LevelIndex = -1;

	/// <summary>
	/// Looked up by layer name on every read, not cached.
	/// </summary>
	private int WeaponClip
	{
		get
		{
			return LayerMask.NameToLayer("weaponclip");
		}
	}

	public void RefreshNomalItem(JinxLevelModeRewardData _TempLevelRewardData)
	{
		int levelIndex = _TempLevelRewardData.LevelIndex;
		TiaoZhanZhuangTai tiaoZhanZhuangTai = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetTiaoZhanZhuangTai(levelIndex);
		JinxReward jinxReward = _TempLevelRewardData.levelRewards;
		// NGUITools.SetLayer moves the eye object and its children to that layer again on every
		// refresh.
		NGUITools.SetLayer(GobjDarkModeEye, WeaponClip);
		SetNormalRewardItem(jinxReward, levelIndex, tiaoZhanZhuangTai);
	}

	/// <summary>
	/// Pads to two digits: 7 gives "07" and 12 gives "12". A null label is left alone.
	/// </summary>
	private void SetLevelIndex(int LevelIndex, UILabel m_Lab)
	{
		if (m_Lab != null)
		{
			if (LevelIndex < 10)
			{
				m_Lab.text = "0" + LevelIndex.ToString();
			}
			else
			{
				m_Lab.text = LevelIndex.ToString();
			}
		}
	}

	private void SetNormalRewardItem(JinxReward _jinxRewardName, int _LevelIndex, TiaoZhanZhuangTai CurZhuangTai)
	{
		CurReward = _jinxRewardName;
		LevelIndex = _LevelIndex;
		string rewardType = _jinxRewardName.rewardType;
		string rewardCount = _jinxRewardName.rewardCount.ToString();
		// Only the matching case writes widgets. The other groups keep their older content, but
		// the SetActive calls below hide them. A state outside these four writes nothing and hides
		// all four groups.
		switch (CurZhuangTai)
		{
		case TiaoZhanZhuangTai.NOW:
			SetRewardIconFromRewardType(SprNowICON, rewardType);
			SetRewardIconFromRewardType(SprNowShadowICON, rewardType);
			SetRewardCountLab(LabNowRewardCount, rewardCount);
			SetLevelIndex(LevelIndex, LabNowLevelIndex);
			// Only the NOW state re-evaluates whether the ad-skip button is shown.
			SetWatchADUnlockTravelCanShow();
			break;
		case TiaoZhanZhuangTai.COMPLETED:
			SetRewardIconFromRewardType(SprGetItICON, rewardType);
			SetRewardCountLab(LabGetItRewardCount, rewardCount);
			SetLevelIndex(LevelIndex, LabGetITLevelIndex);
			break;
		case TiaoZhanZhuangTai.FEATURE:
			SetFeatureUnlockBth();
			SetRewardIconFromRewardType(SprFeatureICON, rewardType);
			SetRewardCountLab(LabFeatureRewardCount, rewardCount);
			SetLevelIndex(LevelIndex, LabFeatureLevelIndex);
			break;
		case TiaoZhanZhuangTai.PASS:
			SetRewardIconFromRewardType(SprPassICON, rewardType);
			SetRewardCountLab(LabPassRewardCount, rewardCount);
			SetLevelIndex(LevelIndex, LabPassLevelIndex);
			break;
		}
		GobjNow.SetActive(CurZhuangTai == TiaoZhanZhuangTai.NOW);
		GobjGetIt.SetActive(CurZhuangTai == TiaoZhanZhuangTai.COMPLETED);
		GobjFeature.SetActive(CurZhuangTai == TiaoZhanZhuangTai.FEATURE);
		GobjPass.SetActive(CurZhuangTai == TiaoZhanZhuangTai.PASS);
	}

	private void SetFeatureUnlockBth()
	{
		// Hidden first, so a cell redrawn in this state does not keep an old hint visible.
		GobjFeatureUnlock.SetActive(false);
		int unlockTravel = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(LevelIndex).UnlockTravel;
		// Shows only when max travel is still below this level's UnlockTravel and this level comes
		// right after the unlocked index. Example: unlocked index 4, max travel 3, UnlockTravel 5,
		// level 5 shows the hint labelled "05".
		bool showUnlockHint = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetMaxTravel() < unlockTravel && LevelIndex == JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetPaTaModeUnlcokIndex() + 1;
		if (showUnlockHint)
		{
			if (unlockTravel < 10)
			{
				LabFeatureUnlockLevel.text = "0" + unlockTravel.ToString();
			}
			else
			{
				LabFeatureUnlockLevel.text = unlockTravel.ToString();
			}
			GobjFeatureUnlock.SetActive(true);
		}
	}

	private void SetRewardIconFromRewardType(UISprite NeedSetUiSpr, string rewardType)
	{
		// The sprite name is the goods icon looked up by the reward type string.
		GoodsInfo goodsInfo = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetGoodsInfo(rewardType);
		SetRewardSpr(NeedSetUiSpr, goodsInfo.icon);
	}

	private void SetRewardSpr(UISprite NeedSetUiSpr, string sprname)
	{
		if (NeedSetUiSpr != null)
		{
			NeedSetUiSpr.spriteName = sprname;
		}
	}

	private void SetRewardCountLab(UILabel NeedSetLab, string RewardCount)
	{
		if (NeedSetLab != null)
		{
			NeedSetLab.text = RewardCount;
		}
	}

	private void GetReward()
	{
		// The reward is read again from game data for LevelIndex instead of using CurReward. The
		// popup calls GetRewardCallBack when it finishes.
		JinxLevelModeRewardData jinxCurLevelRewardData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(LevelIndex);
		JinxReward jinxReward = new JinxReward();
		jinxReward = jinxCurLevelRewardData.levelRewards;
		chestPlayingUIManager.chestPlayingUIManagerInstance.ChestRwdShowNEW(jinxReward, GetRewardCallBack);
	}

	private void GetRewardCallBack()
	{
		// Marking the reward as taken comes first, so the arena refresh below runs after the claim
		// is stored. The redraw then forces PASS without asking the service for the state again.
		JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetPataModeRewardisGet(LevelIndex);
		SetArenAllComplete();
		SetNormalRewardItem(CurReward, LevelIndex, TiaoZhanZhuangTai.PASS);
	}

	private void SetArenAllComplete()
	{
		// The component is looked for on the grandparent transform. Without it, nothing is
		// refreshed.
		if (base.transform.parent.parent.GetComponent<JinxTiaoZhanArenItem>() != null)
		{
			// Finds the travel group for this level's UnlockTravel and hands its list to the arena
			// item to update its completion icon.
			int unlockTravel = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(LevelIndex).UnlockTravel;
			JinxLevelModeTravelRewardDataList levelModeTravelRewardDataList = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLevelModeTravelRewardDataList(unlockTravel);
			base.transform.parent.parent.GetComponent<JinxTiaoZhanArenItem>().SetCompleteICON(levelModeTravelRewardDataList);
		}
	}

	private void StartLevelModeChange()
	{
		int levelIndex = LevelIndex;
		// The mode flag and level index are stored and the start event is logged before the game
		// is started.
		JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetisPaTaMode(true);
		JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetPaTaModeIndex(levelIndex);
		FlurryStatisticsGame.LevelMode_startDetail(levelIndex);
		GameStarter.SharedGameStarter.StartJinxNormalGame();
		FlurryStatisticsGame.Func_Home_Click_Btn_TapToPlay_DARK();
	}

	private void ShowUnlockLevel()
	{
		ShowSpecialLevelUnlockTips(LevelIndex);
	}

	private void ShowSpecialLevelUnlockTips(int m_Level)
	{
		int unlockTravel = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(m_Level).UnlockTravel;
		// The bracketed hex codes are NGUI colour tags wrapped around the localized texts and the
		// travel number.
		string contentTips = "[00F4FFFF]" + JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("MAXTRAVELED") + "[FFE163FF]" + unlockTravel + "[808080FF]  |  [FFFFFFFF]" + JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("UNLOCK");
		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(contentTips);
	}

	private void ClickWatchADUnlockLevel()
	{
		// Checks the next level, LevelIndex + 1, not this one. If it is locked, the tips shown are
		// for that next level.
		bool paTaModeLevelTraveliSUnlock = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetPaTaModeLevelTraveliSUnlock(LevelIndex + 1);
		if (paTaModeLevelTraveliSUnlock)
		{
			// Stopping first keeps repeated clicks from running two ad sequences at once.
			StopCoroutine("WatchADUnlockLevel");
			StartCoroutine("WatchADUnlockLevel");
		}
		else
		{
			ShowSpecialLevelUnlockTips(LevelIndex + 1);
		}
	}

	private IEnumerator WatchADUnlockLevel()
	{
		// Buttons stay frozen and the loading indicator stays visible for ADwaitTime seconds. Both
		// are released before the ad request, which reports back through the success or failure
		// callback.
		MyButton.isFreeze = true;
		JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(false);
		yield return new WaitForSeconds(SDKADTotalManager.ADwaitTime);
		MyButton.isFreeze = false;
		JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);
		SDKADTotalManager.sharedInstance.ShowAd(WatchADUnlockLevelSuccess, WatchFails, string.Empty);
	}

	private void WatchADUnlockLevelSuccess()
	{
		// Sets the unlocked index to the next level and then re-checks the skip button. The
		// notification lets other listeners redraw their cells.
		JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetPaTaModeUnlockIndex(LevelIndex + 1);
		SetWatchADUnlockTravelCanShow();
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_DARKMODE_SKIPLEVEL_REFRESH);
		FlurryStatisticsGame.WatchAD_UnlockDarkModeLevel(LevelIndex, true);
	}

	private void WatchFails(string msg = "")
	{
		// No network gives the network popup. Otherwise the localized ad-not-ready text is shown.
		// msg is not used.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupCheckNetwork();
		}
		else
		{
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_ad_NotRead"));
		}
	}

	private void SetWatchADUnlockTravelCanShow()
	{
		// Visibility comes only from the statistics service for the current LevelIndex.
		bool canWatchAD = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().CanWatchADUnlockDarkLevel(LevelIndex);
		GobjWatchADSkip.SetActive(canWatchAD);
	}

	private void SetSkipNoAD(bool CanShow)
	{
		// true hides the third child of the ad-skip object. false leaves it as it is.
		if (CanShow)
		{
			GobjWatchADSkip.transform.GetChild(2).gameObject.SetActive(false);
		}
	}
}
