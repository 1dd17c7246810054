/*
 * Runs the daily sign-in page. RefreshSingInUI shows the sign-in button that fits the next entry
 * and marks each gift item as collected or today. Signing in, directly or after an ad, builds a
 * reward list for SuccessSigIn. After a short wait, that path raises the sign-in count, saves the
 * sign-in time, opens the reward page and lowers the BGM for a second. The reward page's callback
 * refreshes the page, posts an asset refresh and runs rewardPopCallBack at most once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JinxSignInUIDeteailPage : MonoBehaviour {

	//签到礼物列表
	[SerializeField] Transform TransGiftList;

	//不需要花钱的签到Button
	[SerializeField] GameObject ObjSignINNotHuobi;

	//需要花钱的签到Button
	[SerializeField] GameObject ObjSignIN;

	//确认按钮
	[SerializeField] GameObject ObjConfirm;

	//观看广告可得奖励
	[SerializeField] UILabel LabWatchReardNoHuobi;

	//观看广告可得奖励
	[SerializeField] UISprite SprWatchReardNoHuobi;

	//关闭按钮
	[SerializeField] MyButton HideButton;

	public RewardPopDelegate rewardPopCallBack;

	private JinxSignInService signInService
	{
		get
		{
			return JinxServiceFactory.SharedJinxServiceFactory().GetJinxSignInService();
		}
	}

	private IDictionary<int, JinxSignInData> JinxSignInDataList
	{
		get
		{
			return JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxSignInDataList();
		}
	}

	private TimeService gmTime
	{
		get
		{
			return  JinxServiceFactory.SharedJinxServiceFactory().GetTimeService();
		}
	}

	//已经签到的天数
	private int ComPleteSignInDay
	{
		get
		{
			return signInService.GetNewSignInTotalDays();
		}
	}

	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_SIGN_IN_PAGE_SHOW);
	}

	public void RefreshSingInUI()
	{

		HideButton.enabled = false;

		bool isGetIT = false;
		bool isToday = false;
		// isPastDay decides which gift item counts as today in the loop below.
		bool isPastDay=gmTime.IsAfterLastTime(JinxSignInServiceImpl.SIGN_IN_DAY_DATA_KEY_KEY);
		bool iscanSignin = signInService.CanSigUp();//是否能签到

		string day="DAY";

		ObjSignINNotHuobi.SetActive(false);
		ObjSignIN.SetActive(false);

		if(iscanSignin)
		{

			//当天签到-钻石模式
			if(JinxSignInDataList[NeedSignDay].SIRType.Substring(0,1)=="q")
			{
				ObjSignIN.SetActive(true);
				ObjSignINNotHuobi.SetActive(false);
			}
			//当天签到-金币模式
			else
			{
				LabWatchReardNoHuobi.text = JinxSignInDataList[NeedSignDay].WatchADRewardCount.ToString();
				SprWatchReardNoHuobi.spriteName = GetGoodsInfo(JinxSignInDataList[NeedSignDay].WatchADRewardType).icon;//观看广告获得的工资icon显示
				ObjSignIN.SetActive(false);
				ObjSignINNotHuobi.SetActive(true);
			}
		}

		// The confirm and close buttons are active only when no sign-in is available, so the page
		// can't be closed while one is pending.
		ObjConfirm.SetActive(!iscanSignin);
		HideButton.enabled=!iscanSignin;



		for(int i=0;i<TransGiftList.childCount;i++)
		{
			isToday= false;
			day="DAY";

			//已经领取
			isGetIT= i <= ComPleteSignInDay-1? true : false;

			if(i==ComPleteSignInDay-1 && !isPastDay)
			{
				isToday=true;
			}else if(i==ComPleteSignInDay && isPastDay)
			{
				isToday =true;
			}
				

			// Labels count from 1, so child 0 reads DAY 1 unless it is today.
			day=day+" "+(i+1);
			 

			TransGiftList.transform.GetChild(i).GetComponent<JinxSignInGiftItem>().SetSignInGiftItem(day,isToday,isGetIT);

		}

	}

	private void SuccessSigIn(List<JinxReward> _SignInRewardList)
	{
		// Restarting Delay by name means a repeated sign-in replaces the pending sequence instead
		// of running two.
		StopCoroutine("Delay");
		StartCoroutine("Delay",_SignInRewardList);
		// The BGM drops to 0.2 volume while the reward appears, and DealyReturnBGM restores it to
		// 0.4 one second later.
		JinxAudioService.AudioService.getAudioSourceFromName("BGM_UIJinx(BPM120)").volume = 0.2f;
		StartCoroutine(DealyReturnBGM());
	}

	//领取今天的奖励[需要花钱的]
	private int NeedSignDay
	{
		get
		{
			// The next entry to claim is one past the completed days, so after 4 days it is entry
			// 5.
			return ComPleteSignInDay+1;
		}
	}

	private void SigIn()
	{
		List<JinxReward> _TempRewardlist = new List<JinxReward>();

		JinxReward reward = new JinxReward();
		reward.rewardType = JinxSignInDataList[NeedSignDay].SIRType;
		reward.rewardCount =  JinxSignInDataList[NeedSignDay].SIRCount;
		_TempRewardlist.Add (reward);

		SuccessSigIn(_TempRewardlist);
		FlurryStatisticsGame.Signin_Click_Btn(0);
	}

	IEnumerator Delay(List<JinxReward> _TempReward)
	{
		// The static MyButton.isFreeze is held true for 0.2 seconds before the sign-in is
		// recorded.
		MyButton.isFreeze = true;
		yield return new WaitForSeconds(0.2f);
		MyButton.isFreeze = false;

		// The count and time are saved before the reward page opens, so the RefreshSingInUI in the
		// callback already sees the new day.
		signInService.AddNewSignInTotalDays();

		gmTime.SetLastDateTime(JinxSignInServiceImpl.SIGN_IN_DAY_DATA_KEY_KEY);

		chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist(_TempReward);
		chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage(SuccessSignInCallBack);

		// Only q000 and q001 rewards are reported, each with its count.
		for (int i=0;i<_TempReward.Count;i++)
		{
			if(_TempReward[i].rewardType=="q000")
				FlurryStatisticsGame.Coin_Get_Way_SignIn(_TempReward[i].rewardCount);
			else if(_TempReward[i].rewardType=="q001")
				FlurryStatisticsGame.Diamond_Get_Way_SignIn(_TempReward[i].rewardCount);
		}
	}

	private void SuccessSignInCallBack()
	{
		//判断签到状态
		RefreshSingInUI();
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_REFRESH_HOME_ASSET);

		CollectedLeftUpGradePrize();

		// Once the count reaches the number of table entries, the grade prompt is allowed if it
		// has not been pushed yet, and then checked.
		if(signInService.GetNewSignInTotalDays() >= JinxSignInDataList.Count)
		{
			if(!JinxPushNotificationService.SharedJinxPushNotificationService.GetGradeIsPushed())
			{
				JinxPushNotificationService.SharedJinxPushNotificationService.CanShowGrade = true;
			}
			JinxPushNotificationService.SharedJinxPushNotificationService.CheckCanSendGradePopups();
		}
	}

	public void SignInModeWatchAD()
	{

		FlurryStatisticsGame.WatchAD_SignInEveryDay(false);
		FlurryStatisticsGame.Signin_Click_Btn(1);

		StopCoroutine("test001");
		// test001 shows a loading indicator and sets MyButton.isFreeze for
		// SDKADTotalManager.ADwaitTime, then requests the ad with WatchSuccess and WatchFail.
		StartCoroutine("test001");

	}

	private void WatchSuccess()
	{
		FlurryStatisticsGame.WatchAD_SignInEveryDay(true);

		List<JinxReward> _TempRewardlist = new List<JinxReward>();

		//是钻石翻倍奖励
		JinxReward reward = new JinxReward();
		reward.rewardType = JinxSignInDataList[NeedSignDay].SIRType;
		reward.rewardCount =  JinxSignInDataList[NeedSignDay].SIRCount;

		//是金币套娃奖励
		if(JinxSignInDataList[NeedSignDay].SIRType.Substring(0,1).Equals("q"))
		{
			reward.rewardCount =JinxSignInDataList[NeedSignDay].SIRCount*2;
		}
		//钻石翻倍奖励
		else
		{
			JinxReward reward2 = new JinxReward();
			reward2.rewardType = JinxSignInDataList[NeedSignDay].WatchADRewardType;
			reward2.rewardCount = JinxSignInDataList[NeedSignDay].WatchADRewardCount;

			_TempRewardlist.Add (reward2);
		}

		_TempRewardlist.Add (reward);

		SuccessSigIn(_TempRewardlist);

	}

	IEnumerator DealyReturnBGM()
	{
		yield return new WaitForSeconds(1f);
		JinxAudioService.AudioService.getAudioSourceFromName("BGM_UIJinx(BPM120)").volume = 0.4f;
	}

	private void WatchFail(string msg = "")
	{
		// With no network, the network-check popup replaces the ad-not-ready message.
		if(Application.internetReachability ==  NetworkReachability.NotReachable)
		{
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupCheckNetwork();
			return;
		}

		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_ad_NotRead"));
	}

	IEnumerator test001()
	{

		JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(false);

		MyButton.isFreeze = true;

		yield return new WaitForSeconds(SDKADTotalManager.ADwaitTime);

		JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);

		MyButton.isFreeze = false;

		SDKADTotalManager.sharedInstance.ShowAd(WatchSuccess,WatchFail);
	}

	private void ComfirmClicle()
	{
		CollectedLeftUpGradePrize();

		JinxSignInUIHide();
	}

	private void JinxSignInUIHide()
	{
		Destroy (gameObject);
	}

	private void CollectedLeftUpGradePrize()
	{
		// The callback is cleared after it runs, so the confirm path and the reward path together
		// fire it only once.
		if (rewardPopCallBack != null) {
			rewardPopCallBack ();
		}

		rewardPopCallBack = null;
	}

	private GoodsInfo GetGoodsInfo(string goodsId)
	{
		return  JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetGoodsInfo (goodsId);
	}
}
