/*
 * Shows a daily chest window for the hair item "h00_48": a statistics percentage drives a label
 * and slider, and the controls depend on whether a stored time key has passed and whether that
 * hair is owned. When GetLoveChest runs, it picks a reward into LoveTempReward, posts a
 * notification to open the chest page, registers LoveCallBack with the chest UI and stamps the
 * time key. LoveCallBack later reads LoveTempReward, bumps the claim count, and either reopens or
 * refreshes the window.
 */
using UnityEngine;
using System.Collections;
using System;

public class JinxLoveSinginWindows : MonoBehaviour {

	[SerializeField]
	private UILabel LabGaiLv;
	[SerializeField]
	private UILabel LabNextTime;
	[SerializeField]
	private UILabel LabGot;
	[SerializeField]
	private UISlider SliGaiLv;
	[SerializeField]
	private GameObject GobjGetitBth;
	[SerializeField]
	private GameObject GobjHidepanel;
	[SerializeField]
	private GameObject GobjNextTimeBT;
	[SerializeField]
	private GameObject GobjParticle;
	[SerializeField]
	private GameObject tomParticle;

	/// <summary>
	/// Set by SetCallBack. While it is non-null, claiming closes the window, and a hair reward
	/// invokes it once and then clears it.
	/// </summary>
	System.Action GetLoveHairCallBack;

	/// <summary>
	/// Written by GetRealReward and read without a null check in LoveCallBack, so LoveCallBack must
	/// only run after GetLoveChest has set it.
	/// </summary>
	JinxReward LoveTempReward;

	#region ServiceCaCache Property

	TimeService gmTime {
		get {
			return JinxServiceFactory.SharedJinxServiceFactory().GetTimeService();
		}
	}
	
	GameStatisticsService GameStatic {
		get {
			return JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService();
		}
	}
	
	JinxGameDataService JinxGameData {
		get {
			return JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService();
		}
	}

	private bool CanGetLoveChest {
		get {
			// Evaluated afresh on every access, so it reflects the stamp GetLoveChest writes after
			// a claim.
			return gmTime.IsAfterLastTime(JinxUserInfoServiceImpl.GET_LOVECHEST_TIME_KEY);
		}
	}


	private bool isOwnLoveHair{
		get{
			return JinxServiceFactory.SharedJinxServiceFactory().GetHairService().GetHairIsOwn("h00_48");
		}
	}
	#endregion

	#region public Method

	/// <summary>
	/// When isshop is true, the scale tween and hide panel are off and particles go on layer 29.
	/// When it is false, the tween and panel are on and particles use layer 8.
	/// </summary>
	public void ShowLanMaWeiWindows(bool isshop)
	{
		bool PlayAnimation = !isshop;

		transform.GetChild(0).GetComponent<MyTweenScale>().enabled = PlayAnimation;
		GobjHidepanel.SetActive(PlayAnimation);

		RefreshWindows();

		transform.GetChild(0).gameObject.SetActive(true);

		int particleLayer = 29;

		if(!isshop)
			particleLayer = 8;

		if(GobjParticle != null)
		{
			GobjParticle.layer = particleLayer;
			tomParticle.layer = particleLayer;

			// GetComponentsInChildren includes GobjParticle's own transform. tomParticle gets only
			// its own layer changed, not its children's.
			Transform[] ts = GobjParticle.transform.GetComponentsInChildren<Transform>();

			for(int i=0;i < ts.Length;i++)
				ts[i].gameObject.layer = particleLayer;
		}
	}

	public void SetCallBack(System.Action _GetLoveHairCallBack)
	{
		GetLoveHairCallBack = _GetLoveHairCallBack;
	}

	#endregion

	#region private Method

	private void RefreshWindows()
	{
		LabGaiLv.text = GameStatic.GetLanMaWeiGaiLv().ToString();

		// The three states exclude each other: countdown when the chest is not yet available and
		// the hair is unowned, get button when available and unowned, got label once owned.
		GobjNextTimeBT.gameObject.SetActive(!CanGetLoveChest && !isOwnLoveHair);
		GobjGetitBth.gameObject.SetActive(!isOwnLoveHair && CanGetLoveChest);
		LabGot.gameObject.SetActive(isOwnLoveHair);

		if(!CanGetLoveChest && !isOwnLoveHair)
		{
			// The countdown targets midnight of the next server day: a server time of 15:30 gives
			// 00:00 of the following day.
			System.DateTime now = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
			System.DateTime dt = now.AddDays(1);
			System.DateTime today = new System.DateTime(dt.Year, dt.Month, dt.Day);

			LabNextTime.gameObject.GetComponent<DaoJishiTool>().StartRefreshDaoJiShi(today, null);
			LabNextTime.gameObject.SetActive(true);
			GobjNextTimeBT.gameObject.SetActive(true);

		}

		if(isOwnLoveHair)
		{
			SliGaiLv.value = 1;
			LabGaiLv.text = "MAX";
		}
		else
			SliGaiLv.value = GameStatic.GetLanMaWeiGaiLv()/100f;
	}

	private void GetLoveChest()
	{
		if(!isOwnLoveHair)
		{
			if(CanGetLoveChest)
			{
				LoveTempReward = GetRealReward();

				// Without a callback the window stays open behind the chest page and LoveCallBack
				// refreshes it afterwards.
				if(GetLoveHairCallBack != null)
					CloseWindows();

				Hashtable table = new Hashtable();
				table.Add(JinXNotificationConstant.MESEEAGE, GetBoxNameFromReward(LoveTempReward));
				NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_UI_TREASURE_CHEST_PAGE_SHOW, table);
				chestPlayingUIManager.chestPlayingUIManagerInstance.SetrewardPopCallBack(LoveCallBack);

				// The stamp is written after the claim, so the next RefreshWindows shows the
				// countdown rather than the get button.
				gmTime.SetLastDateTime(JinxUserInfoServiceImpl.GET_LOVECHEST_TIME_KEY);	
			}
			else
			{
				JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxGameData.GetLanguage("JinxCommonPopup_SimplePopup_TodayFinsh"));
			}
		}
	}

	private void CloseWindows()
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}

	private void LoveCallBack()
	{
		if(LoveTempReward.rewardType == "h00_48")
		{
			if(!JinxPushNotificationService.SharedJinxPushNotificationService.GetGradeIsPushed())
				JinxPushNotificationService.SharedJinxPushNotificationService.CanShowGrade = true;

			if(GetLoveHairCallBack != null)
			{
				GetLoveHairCallBack();
				GetLoveHairCallBack = null;
			}

			if(!JinxPushNotificationService.SharedJinxPushNotificationService.GetGradeIsPushed())
				JinxPushNotificationService.SharedJinxPushNotificationService.CanShowGrade = true;

			JinxPushNotificationService.SharedJinxPushNotificationService.CheckCanSendGradePopups();
		}

		// This runs for every claimed reward, whichever type it is.
		GameStatic.addLanMaWeiGetTimes();

		// A hair reward has already cleared the callback, so it falls through to RefreshWindows. A
		// "gailv" reward with the callback still set reopens the window with the animation.
		if(GetLoveHairCallBack != null)
			ShowLanMaWeiWindows(false);
		else
			RefreshWindows();
	}

	private JinxReward GetRealReward()
	{
		JinxReward cureward = new JinxReward();

		// At 100 or more the hair is guaranteed. From 80 to 99, Random.Range(0, 100) returns 0–99,
		// so values 0–24 give the hair, a 25% chance. Below 80 the reward is always "gailv".
		if(GameStatic.GetLanMaWeiGaiLv() >= 80)
		{
			if(GameStatic.GetLanMaWeiGaiLv() >= 100)
			{
				cureward.rewardType = "h00_48";
				cureward.rewardCount = 1;
			}
			else
			{
				int Randnum = UnityEngine.Random.Range(0, 100);
				if(Randnum < 25)
				{
					cureward.rewardType = "h00_48";
					cureward.rewardCount = 1;
				}
				else
				{
					cureward.rewardType = "gailv";
					cureward.rewardCount = 1;
				}
			}
		}
		else
		{
			cureward.rewardType = "gailv";
			cureward.rewardCount = 1;
		}

		return cureward;
	}

	private string GetBoxNameFromReward(JinxReward _cureward)
	{
		if(_cureward.rewardType == "gailv")
			return "lovebox1";
		else if(_cureward.rewardType == "h00_48")
			return "lovebox2";

		// Any reward type other than the two above falls back to the first box name.
		return "lovebox1";
	}
	#endregion
}
