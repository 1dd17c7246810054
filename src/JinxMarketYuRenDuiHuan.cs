/*
 * Drives an exchange panel where five rewards (one special, two big, two normal) are bought with
 * the YuRen coin balance, plus an ad button that grants coins on a timer. SetYuRenDuihuan renders
 * every group from the game data service, showing either a price label or a "GOT" marker per
 * reward. The reward handlers re-read ownership, then DuiHuanFunc deducts the price, opens the
 * reward page and, when that page runs its callback, records ownership, refreshes the coin display
 * on _YuRenPageControl and redraws only the affected group. The ad flow freezes buttons behind a
 * spinner, shows the ad, and on success stamps a time key that the ad buttons and footer both
 * read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class JinxMarketYuRenDuiHuan : MonoBehaviour {
	[SerializeField]
	private UILabel LabSpecialRewardPrice;
	[SerializeField]
	private UILabel LabBigReward0Price;
	[SerializeField]
	private UILabel LabBigReward1Price;
	[SerializeField]
	private UILabel LabNormalReward0Price;
	[SerializeField]
	private UILabel LabNormalReward1Price;

	[SerializeField]
	private GameObject GobjSpecialRewardGOT;
	[SerializeField]
	private GameObject GobjBigReward0GOT;
	[SerializeField]
	private GameObject GobjBigReward1GOT;
	[SerializeField]
	private GameObject GobjNormalReward0GOT;
	[SerializeField]
	private GameObject GobjNormalReward1GOT;

	[SerializeField]
	private GameObject GobjYRADGetYRBBth;
	[SerializeField]
	private GameObject GobjYRADGOTBth;

	[SerializeField]
	private GameObject GobjDuiHuanFootPageFree;


	[SerializeField]
	private GameObject GobjFreeYRADGetYRBBth;


	[SerializeField]
	private JinxMarketYuRen _YuRenPageControl;

	/// <summary>
	/// Queried on every access, so the affordability check in DuiHuanFunc sees the live balance
	/// rather than a cached one.
	/// </summary>
	private int OwnYuren
	{
		get
		{
			return JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().GetYuRenCoinCount();
		}
	}

	private TimeService gmTime
	{
		get
		{
			return JinxServiceFactory.SharedJinxServiceFactory().GetTimeService();
		}
	}
	void Start()
	{
		SetYuRenDuihuan();
	}

	/// <summary>
	/// Also public so other code can re-render the whole panel; the last two calls read the same
	/// time key, so they always agree on whether the free ad reward is available.
	/// </summary>
	public void SetYuRenDuihuan()
	{
		SetBigRewardBthLab();
		SetSpecialRewardBthLab();
		SetNormalRewardBthLab();
		RefreshYRADGetYRB();
		RefreshYRFootPage();
	}

	/// <summary>
	/// Expects the SpecialReward list to have at least one entry; an empty list makes the index
	/// throw.
	/// </summary>
	private void SetSpecialRewardBthLab()
	{
		IList<JinxMarketDuiHuanData> TmpSpecialReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType.SpecialReward);
		LabSpecialRewardPrice.text = TmpSpecialReward[0].price.ToString();
		GobjSpecialRewardGOT.SetActive(TmpSpecialReward[0].isOwn);
		// The price label's parent and the GOT marker are always set to opposite states, so
		// exactly one of them is visible per reward.
		LabSpecialRewardPrice.transform.parent.gameObject.SetActive(!TmpSpecialReward[0].isOwn);
	}

	/// <summary>
	/// Needs at least two BigReward entries; entry 0 and entry 1 map to the 0 and 1 labels and
	/// markers.
	/// </summary>
	private void SetBigRewardBthLab()
	{
		IList<JinxMarketDuiHuanData> TmpBigReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType.BigReward);
		LabBigReward0Price.text = TmpBigReward[0].price.ToString();
		GobjBigReward0GOT.SetActive(TmpBigReward[0].isOwn);
		LabBigReward0Price.transform.parent.gameObject.SetActive(!TmpBigReward[0].isOwn);
		LabBigReward1Price.text = TmpBigReward[1].price.ToString();
		GobjBigReward1GOT.SetActive(TmpBigReward[1].isOwn);
		LabBigReward1Price.transform.parent.gameObject.SetActive(!TmpBigReward[1].isOwn);
	}

	private void SetNormalRewardBthLab()
	{
		// Same two-entry rule as the big rewards, for NormalReward.
		IList<JinxMarketDuiHuanData> TmpNormalReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType.NormalReward);
		LabNormalReward0Price.text = TmpNormalReward[0].price.ToString();
		GobjNormalReward0GOT.SetActive(TmpNormalReward[0].isOwn);
		LabNormalReward0Price.transform.parent.gameObject.SetActive(!TmpNormalReward[0].isOwn);

		LabNormalReward1Price.text = TmpNormalReward[1].price.ToString();
		GobjNormalReward1GOT.SetActive(TmpNormalReward[1].isOwn);
		LabNormalReward1Price.transform.parent.gameObject.SetActive(!TmpNormalReward[1].isOwn);
	}

	#region BthFunc

	/// <summary>
	/// Each handler re-reads its list instead of caching it, so ownership written to prefs by an
	/// earlier purchase is seen. It passes its own group's setter as the callback, so only that
	/// group is redrawn.
	/// </summary>
	private void SpecialReward()
	{
		IList<JinxMarketDuiHuanData> TmpSpecialReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType.SpecialReward);
		if (TmpSpecialReward[0].isOwn)
		{
			ShowHaveGotit();
		}
		else
		{
			DuiHuanFunc(TmpSpecialReward[0].DuiHuanID, SetSpecialRewardBthLab);
		}
	}

	private void BigReward0()
	{
		IList<JinxMarketDuiHuanData> TmpBigReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType.BigReward);
		if (TmpBigReward[0].isOwn)
		{
			ShowHaveGotit();
		}
		else
		{
			DuiHuanFunc(TmpBigReward[0].DuiHuanID, SetBigRewardBthLab);
		}
	}

	private void BigReward1()
	{
		IList<JinxMarketDuiHuanData> TmpBigReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType.BigReward);
		if (TmpBigReward[1].isOwn)
		{
			ShowHaveGotit();
		}
		else
		{
			DuiHuanFunc(TmpBigReward[1].DuiHuanID, SetBigRewardBthLab);
		}
	}

	private void NormalReward0()
	{
		IList<JinxMarketDuiHuanData> TmpNormalReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType.NormalReward);
		if (TmpNormalReward[0].isOwn)
		{
			ShowHaveGotit();
		}
		else
		{
			DuiHuanFunc(TmpNormalReward[0].DuiHuanID, SetNormalRewardBthLab);
		}
	}

	private void NormalReward1()
	{
		IList<JinxMarketDuiHuanData> TmpNormalReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType.NormalReward);
		if (TmpNormalReward[1].isOwn)
		{
			ShowHaveGotit();
		}
		else
		{
			DuiHuanFunc(TmpNormalReward[1].DuiHuanID, SetNormalRewardBthLab);
		}

	}
	#endregion

	/// <summary>
	/// Copies the reward entries into a new list before handing it to the reward manager. Example:
	/// price 300 with a balance of 500 deducts to 200 and shows the rewards; a balance of 200 falls
	/// through to the popup branch.
	/// </summary>
	private void DuiHuanFunc(string DuiHuanID, System.Action CallBack)
	{
		JinxMarketDuiHuanData TmpData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetNeedMarketDuiHuanData(DuiHuanID);
		List<JinxReward> TmpJinxReward = new List<JinxReward>();
		for (int i = 0; i < TmpData.Rewardlist.Count; i++)
		{
			TmpJinxReward.Add(TmpData.Rewardlist[i]);
		}

		if (OwnYuren >= TmpData.price)
		{
			// Ownership is recorded and the display redrawn only when the reward page invokes this
			// action, while the coins are already deducted before the page is shown.
			System.Action TmpAction = () =>
			{
				JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetOwnMarketDuiHuanInfoInPrefs(DuiHuanID, true, 
					true);
				_YuRenPageControl.RefreshYuRenBi();
				CallBack();
			};
			// A negative amount subtracts the price from the balance.
			JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().AddYuRenCoinCount(-TmpData.price, false);
			chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist(TmpJinxReward);
			chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage(TmpAction);
		}
		else
		{
			// Either branch ends in a popup; ShowYuRenLibao uses the same language key as the else
			// branch.
			if(GameGate.sharedInstance.CanPay())
			{
				ShowYuRenLibao();
			}
			else
			{
				JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(
			   JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_NeedMoreeYuRen_Tips"));
			}
		}
	}

	private void ShowHaveGotit()
	{
		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("GOT"));
	}

	private void ShowYuRenLibao()
	{
		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(
			   JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_NeedMoreeYuRen_Tips"));
	}



	#region WatchAd

	/// <summary>
	/// Static and mutable; read at reward time, so a change applies to the next ad reward.
	/// </summary>
	public static int WatchADGetCoinCount = 600;

	private void ClickWatchADGetYRCoin()
	{
		FlurryStatisticsGame.WatchAD_GetYRGift(false);
		// Stopping by name before starting keeps repeated taps from running several waits at once;
		// the string form is needed for StopCoroutine to match the one started by name.
		StopCoroutine("WatchADGetYRCoin");
		StartCoroutine("WatchADGetYRCoin");
	}

	private IEnumerator WatchADGetYRCoin()
	{
		// Buttons stay frozen during the spinner wait and are unfrozen before ShowAd.
		// WaitForSeconds uses scaled time, so the wait does not end while Time.timeScale is zero.
		MyButton.isFreeze = true;
		JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(false);
		yield return new WaitForSeconds(SDKADTotalManager.ADwaitTime);
		JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);
		MyButton.isFreeze = false;
        SDKADTotalManager.sharedInstance.ShowAd(WatchADSuccessYR, WatchFails, string.Empty);
	}

	/// <summary>
	/// Shows a "yurenbi" reward of WatchADGetCoinCount, then stamps the time key so IsAfterLastTime
	/// turns false. It then redraws the ad buttons, the footer and the coin display.
	/// </summary>
	public void WatchADSuccessYR()
	{
		FlurryStatisticsGame.WatchAD_GetYRGift(true);
		JinxReward TmpReward = new JinxReward();
		TmpReward.rewardType = "yurenbi";
		TmpReward.rewardCount = WatchADGetCoinCount;
		chestPlayingUIManager.chestPlayingUIManagerInstance.ChestRwdShowNEW(TmpReward, null);
		gmTime.SetLastDateTime(JinxUserInfoServiceImpl.GET_YUREN_WATCHADGETCOIN_TIME_KEY);
		//refresh
		RefreshYRADGetYRB();
		RefreshYRFootPage();
		_YuRenPageControl.RefreshYuRenBi();
	}

    /// <summary>
    /// Chooses the message by reachability: with a connection the ad is reported as not ready,
    /// otherwise the network-check popup is shown.
    /// </summary>
    private void WatchFails(string msg="")
    {
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(
				JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage(
				"JinxCommonPopup_ad_NotRead"));
		}
		else
		{
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupCheckNetwork();
		}
	}

	private void RefreshYRADGetYRB()
	{
		// True means the ad reward can be claimed. It shows both ad buttons; false shows the
		// already-got button instead.
		bool TmpEnable = gmTime.IsAfterLastTime(JinxUserInfoServiceImpl.GET_YUREN_WATCHADGETCOIN_TIME_KEY);
		GobjYRADGetYRBBth.SetActive(TmpEnable);
		GobjYRADGOTBth.SetActive(!TmpEnable);
		GobjFreeYRADGetYRBBth.SetActive(TmpEnable);
	}
	#endregion

	#region LocalKor

	[SerializeField]
	private UISprite sprADicon;

	#endregion

	public void RefreshYRFootPage()
	{
		bool TmpEnable = gmTime.IsAfterLastTime(JinxUserInfoServiceImpl.GET_YUREN_WATCHADGETCOIN_TIME_KEY);
		// Reads the same key as RefreshYRADGetYRB, so the footer's free marker stays in step with
		// the ad buttons.
		GobjDuiHuanFootPageFree.SetActive(TmpEnable);
	}

	/// <summary>
	/// Hides the ad icon and moves the free button to x 68, with y -5 when the system language is
	/// "Chinese" and 0 otherwise, keeping z.
	/// </summary>
	private void SetBthNoADICON()
	{
		float TmpRealPosY;
		if (GameGate.sharedInstance._sysLanguage() == "Chinese")
		{
			TmpRealPosY = -5f;
		}
		else
		{
			TmpRealPosY = 0f;
		}
		sprADicon.gameObject.SetActive(false);

		// Writes the same position into the localization component's ChineseCorrentPos as well as
		// the transform, so both hold matching values.
		GobjFreeYRADGetYRBBth.transform.GetComponent<JinxLocalizationUIShow>().ChineseCorrentPos
			   = new Vector3(68f,TmpRealPosY, GobjFreeYRADGetYRBBth.transform.localPosition.z);
			   GobjFreeYRADGetYRBBth.transform.localPosition = new Vector3(68f, TmpRealPosY, GobjFreeYRADGetYRBBth.transform.localPosition.z);
	}
}
