/*
 * Drives the in-battle double reward panel. Watching an ad starts a 30-minute window whose end
 * time is stored in game statistics as ticks, and while that window runs a countdown label is
 * refreshed every frame. Call4Show and ShowDoubleRewardPop reload this state from statistics, and
 * Update ticks only while isRunning is set. A successful ad stores a new end time, refreshes the
 * panel and opens the confirm window.
 */
using UnityEngine;
using System;
using System.Collections;

public class VwPart4DoubleRewardInBattle : ViewBase {

	[SerializeField] private UILabel labBtnTimeW;
	[SerializeField] private GameObject GobjNomalGetit;
	[SerializeField] private GameObject GobjGot;

	[SerializeField] private GameObject GobComfirmWindows;
	/// <summary>
	/// Length of the reward window in seconds: 30*60 = 1800, that is 30 minutes.
	/// </summary>
	public static int limitTimeSecond = 30*60;
	
	
	private TimeService gmTime{
		get{
			return JinxServiceFactory.SharedJinxServiceFactory().GetTimeService();
		}
	}
	
	private GameStatisticsService GameStatistics{
		get{
			return JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService();
		}
	}


	
	public override void Call4Show(){
		base.Call4Show();
		GobComfirmWindows.SetActive(false);
		RefreshDoubleRewardPop();
	}	
	
	private bool isRunning = false;
	private DateTime nextDate ;
	
	void Update () {
		if(isRunning){
			UpdateTimeStr();
		}
	}

	public void ShowDoubleRewardPop(){
		RefreshDoubleRewardPop();
	}

	public void HideDoubleRewardPop(){
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	
	private void RefreshDoubleRewardPop(){
		
		// The end time is rebuilt from the stored ticks, so the countdown continues when the panel
		// is reopened. The "get it" object shows once the reward has ended, and the "got" object
		// shows while it is running.
		this.isRunning = !isEndDoubleReward();
		if(this.isRunning){
			var tm = GameStatistics.GetDoubleRewardGOTTime();
			this.nextDate = new DateTime(tm);
		}

		GobjNomalGetit.SetActive(isEndDoubleReward());
		GobjGot.SetActive(!isEndDoubleReward());
		
	}


	#region Binding
	void ClickBtnWacth(){
		// Stopping first keeps repeated clicks from running two waits at once.
		StopCoroutine("DoubleRewardWatchAD");
		StartCoroutine("DoubleRewardWatchAD");
	}
	#endregion
	
	#region Logic
	
	private void UpdateTimeStr(){
		// A stored time of zero stops the countdown without touching the label.
		if(GameStatistics.GetDoubleRewardGOTTime()==0)
		{
			this.isRunning = false;
			return;
		}
		
		DateTime now = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
		// For example, 125 seconds left gives m = 2, ss = 5 and the label "02:05". At zero or
		// below the label keeps its last text, and isRunning stays as RefreshDoubleRewardPop set
		// it.
		TimeSpan timeDiff = this.nextDate-now;
		int s = (int)timeDiff.TotalSeconds;
		
		string strDesc=JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("Home_Freecoin_Title");
		
		RefreshDoubleRewardPop();
		if(s>0){
			int m = s/60;
			int ss = s%60;
			this.labBtnTimeW.text =string.Format("{0}:{1}",m.ToString("00"),ss.ToString("00"));
			
			this.isRunning = true;
		}
	}
	
	private bool isEndDoubleReward(){
		return GameStatistics.isEndDoubleReward();
	}

	private void SetEndDoubleRewardTime(bool isReset=true){
		// A new window starts only when the current one has ended, so a second success mid-window
		// does not extend it.
		if(isEndDoubleReward()){
			int set_limit_time = limitTimeSecond;
			nextDate = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
			nextDate = nextDate.AddSeconds(set_limit_time);
			GameStatistics.SetDoubleRewardGOTTime(nextDate.Ticks);
		}
		
	}

	private void WatchFails(string msg=""){
		if(Application.internetReachability == NetworkReachability.NotReachable){
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupCheckNetwork();
		}else{
			string strDesc=JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_ad_NotRead");
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(strDesc);
		}
	}
	private void WatchSuccess(){
		
		SetEndDoubleRewardTime(true);

		RefreshDoubleRewardPop();

		ShowGobComfirmWindows();
	}
	
	private void ShowGobComfirmWindows(){
		JinxAudioService.AudioService.PlaytAudioInterrupted("SFX_Window_Inform",1);
		JinxAudioService.AudioService.PlaytAudioInterrupted("SFX_Buy_Succeed",1);
		JinxAudioService.AudioService.PlaytAudioInterrupted("SFX_Daily_Reward",1);
		GobComfirmWindows.SetActive(true);
	}

	private IEnumerator DoubleRewardWatchAD(){
		// Buttons are frozen and the loading indicator shows for ADwaitTime seconds before the ad
		// is requested. Clearing isRunning pauses the countdown until WatchSuccess refreshes it.
		MyButton.isFreeze = true;
		JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(false);
		yield return new WaitForSeconds(SDKADTotalManager.ADwaitTime);
		JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);
		MyButton.isFreeze = false;
		isRunning = false;
        SDKADTotalManager.sharedInstance.ShowAd(WatchSuccess, WatchFails, string.Empty);
	}


	private void CloseComfirmWindows(){
		GobComfirmWindows.SetActive(false);
	}

	#endregion
}
