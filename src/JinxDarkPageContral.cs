/*
 * Drives the dark mode page through ResetDarkList. That call sets the camera scissor rects for the
 * device resolution and fills the header with either the current dark mode level or the travel
 * still needed to unlock it. It then sets the wrap list's index range, refreshes its children and
 * springs the scroll panel to the current level's entry. The guide panel opens on each refresh
 * until CloseGuideTips bans guide 10501. A coroutine holds back the guide's intro and its button.
 * StartLevelModeGame stores the PaTa mode flag and index before the game starts.
 */
using UnityEngine;
using System.Collections;
using Zalverex.Common;
using System;
using System.Collections.Generic;

/// <summary>
///暗黑模式Page
/// </summary>
public class JinxDarkPageContral : MonoBehaviour {

	Transform container;

	[SerializeField] GameObject GobjDarkList;
	[SerializeField] GameObject GobjscrollViewClose;//封闭滑动面板

	[SerializeField] GameObject GobjGuideTips; //Dark Level 指南
	[SerializeField] GameObject GobjTravelUnlock;//解锁未解锁
	[SerializeField] GameObject GobjFight;//挑战按钮

	[SerializeField] GameObject GobjGuideIntro;//Dark Level 指南

	[SerializeField] GameObject GobjMaxLevelStartBth;//开始挑战按钮Max level显示 

	[SerializeField] DarkModeListWrapContent M_DarkModeListWrapContent;//Paging控制

	[SerializeField] UILabel LabLevelNum;//挑战等级
	[SerializeField] UILabel LabUnlockTravel;//解锁的难度
	[SerializeField] UILabel LabLevelName;//挑战难度名称
	[SerializeField] UILabel LabGuidIntro;//Dark Level 指南文字

	[SerializeField] UISprite SprHardICON;//挑战的是困难模式ICON
	[SerializeField] ParticleSystem ParticHardICON;//困难模式ICON播放的粒子
	Color32 HardColor = new Color32(255,0,100,255);//困难模式的颜色

	/// <summary>
	/// These are normalized viewport rects (x, y, width, height). SetCameraClip copies the
	/// device-specific one into normal.
	/// </summary>
	private Rect normal = new Rect(0.0f, 0.091f, 1.0f, 0.807f);
	private Rect ipxnormal= new Rect(0f, 0.111f, 1.0f, 0.779f);
	private Rect samsunnormal= new Rect(0f, 0.111f, 1.0f, 0.779f);
	private Rect googlenormal = new Rect (0.0f, 0.085f, 1.0f, 0.837f);

	void Awake()
	{
		// Registers for JINX_DARKMODE_SKIPLEVEL_REFRESH. The private method of the same name below
		// rebuilds the page with the current level.
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.JINX_DARKMODE_SKIPLEVEL_REFRESH);
	}

	//看广告跳关后按当前等级刷新列表
	private void JINX_DARKMODE_SKIPLEVEL_REFRESH()
	{
		// The level is read fresh from the stats service, so the list reflects the level stored
		// after a skip.
		ResetDarkList(JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetcurDarkModeLevel());
	}

	//挑战关卡
	private void StartLevelModeGame()
	{
		// The current level is used both as the stored PaTa mode index and as the reported value.
		// The flag and index are set before StartJinxNormalGame runs.
		int difficultyLevelBarId = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetcurDarkModeLevel();

		JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetisPaTaMode(true);
		JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetPaTaModeIndex(difficultyLevelBarId);
		FlurryStatisticsGame.LevelMode_startDetail(difficultyLevelBarId);
		GameStarter.SharedGameStarter.StartJinxNormalGame();
		FlurryStatisticsGame.Func_Home_Click_Btn_TapToPlay_DARK();
	}

	//关闭界面
	private void ClosePage()
	{
		// Unity's Destroy takes effect at the end of the frame, so both home notifications below
		// are still posted by this object.
		Destroy(gameObject);
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_HOME_PLAYER_REFRESH);

		NotificationCenter.DefaultCenter.PostNotification (this, JinXNotificationConstant.JINX_HOME_UI_SHOW);
	}

	//刷新暗黑界面
	public void ResetDarkList(int CurLevel)
	{

		GobjGuideTips.SetActive(false);
		// SetCameraClip overwrites normal. On Samsun, iPX or Google devices the default rect is
		// replaced for the rest of this instance's life.
		SetCameraClip();//设置摄像机视野

		SetLevelNumb();

		//此处下标加上一特殊指南的下标
		M_DarkModeListWrapContent.minIndex = 0;
		// Index 0 is the guide, and each index after it is one travel. For example, with
		// PataMaxTravel 10 and UnlockQianChongTaTravl 3, maxIndex is 8, giving the guide plus
		// eight travel entries.
		M_DarkModeListWrapContent.maxIndex = GameStatisticsServiceImpl.PataMaxTravel-GameStatisticsServiceImpl.UnlockQianChongTaTravl+1;//存在一个特殊意南的下标

		// Each child is refreshed with its sibling index as the real index, so child 0 draws as
		// the guide. Later refreshes arrive through OnRefreshItem as the list wraps.
		for(int i=0;i<GobjDarkList.transform.childCount;i++)
		{
			ResetDarkListById(i, GobjDarkList.transform.GetChild(i).gameObject);
		}


		int UnlockTravelIndex = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(CurLevel).UnlockTravel;
		// Turns the unlocking travel into a scroll index. For example, a level unlocked by travel
		// UnlockQianChongTaTravl + 2 gives index 2.
		int indexTemp= UnlockTravelIndex-GameStatisticsServiceImpl.UnlockQianChongTaTravl;

		// Level 0 or below always scrolls to the top position, whatever its unlock travel is.
		if(CurLevel <=0)indexTemp=0;

		//设置当前等级索引的位置
		SetScrollViewOpen(indexTemp);

		//显示指南
		if(!JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().IsGuideOccured(10501))
		{
			// While guide 10501 has not occurred, the guide opens. Otherwise only the dark sound
			// effect plays through PlayAudioDelayResuceBGM.
			ShowGuide();
		}
		else
		{
			JinxAudioService.AudioService.PlayAudioDelayResuceBGM("SFX_DarkWeapon",1);
		}
	}

	//打开Dark指南
	private void ShowGuide(bool iStart = true)
	{
		// The home BGM stopped here is started again in CloseGuideTips.
		JinxAudioService.AudioService.StopBGM("BGM_UIJinx(BPM120)");
		JinxAudioService.AudioService.PlaytAudio("SFX_DarkWeapon",1);

		GobjGuideIntro.SetActive(false);

		// The guide's button stays disabled until WaitForGuideIntro enables it 11.5 seconds later
		// (7 + 4.5), after the intro has appeared.
		GobjGuideTips.GetComponent<MyButton>().enabled=false;

		// When iStart is false (the path ShowCompleteMaxLevelTip takes), the max level start
		// button is hidden and the ending text is shown.
		if(!iStart)
		{
			GobjMaxLevelStartBth.SetActive(false);
			LabGuidIntro.text = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("Dark_Guide_intro_end");
		}else
		{
			LabGuidIntro.text = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("Dark_Guide_intro");
		}
		

		GobjGuideTips.SetActive(true);

		// Stopping the coroutine by name before starting it means a reopened guide restarts its
		// timing instead of running two timers.
		StopCoroutine("WaitForGuideIntro");
		StartCoroutine("WaitForGuideIntro");

	}

	IEnumerator WaitForGuideIntro()
	{
		yield return new WaitForSeconds(7);
		GobjGuideIntro.SetActive(true);

		yield return new WaitForSeconds(4.5f);
		GobjGuideTips.GetComponent<MyButton>().enabled=true;
	}

	//刷新指定Item的内容
	public void ResetDarkListById(int realIndex,GameObject go)
	{
		// Negative indices are ignored. A missing or destroyed GameObject converts to false in
		// Unity, so it is skipped as well.
		if(realIndex<0)
			return;

		if(!go) {
			return;
		}

		// Index 0 always builds the guide entry. Any other index is passed on to
		// ResetTiaoZhanArenItem.
		if(realIndex==0)
		{
			go.transform.GetComponent<JinxTiaoZhanArenItem>().ResetGuideSpecialItem();
		}else
		{
			go.transform.GetComponent<JinxTiaoZhanArenItem>().ResetTiaoZhanArenItem(realIndex);
		}
	}

	//设置滑动的面板
	private void SetScrollViewOpen(int Index)
	{
		
		// Index 0 springs to a fixed offset, which is deeper for Samsun, iPX and Google
		// resolutions. Other indices aim at the middle of the item: with itemSize 200 and index 3,
		// the target is y = -600 - 100 = -700.
		if(Index == 0)
		{
			// The SpringPanel is added if missing and disabled while its target changes. Enabling
			// it afterwards starts the move toward the new target.
			NGUITools.AddMissingComponent<SpringPanel>(GobjscrollViewClose);
			GobjscrollViewClose.GetComponent<SpringPanel>().enabled = false;
			GobjscrollViewClose.GetComponent<SpringPanel>().target = new Vector3(0,-200,0);
			if(GameGate.sharedInstance.GetResolutionType == ResolutionType.Samsun || GameGate.sharedInstance.GetResolutionType == ResolutionType.iPX || GameGate.sharedInstance.GetResolutionType == ResolutionType.Google)
			{
				GobjscrollViewClose.GetComponent<SpringPanel>().target = new Vector3(0,-280,0);
			}
			GobjscrollViewClose.GetComponent<SpringPanel>().enabled = true;
		}else
		{
			// The item height comes from the DarkModeListWrapContent on the scroll panel's first
			// child, so that child must carry one. Halving it uses integer division, so 201 gives
			// 100.
			int itemHeiht = GobjscrollViewClose.transform.GetChild(0).GetComponent<DarkModeListWrapContent>().itemSize;
			NGUITools.AddMissingComponent<SpringPanel>(GobjscrollViewClose);
			GobjscrollViewClose.GetComponent<SpringPanel>().enabled = false;
			GobjscrollViewClose.GetComponent<SpringPanel>().target = new Vector3(0,-Index*itemHeiht - itemHeiht/2,0);
			GobjscrollViewClose.GetComponent<SpringPanel>().enabled = true;
		}

	}

	//判断摄像机视野
	private void SetCameraClip()
	{
		// Samsun, iPX and Google each swap in their own rect. Any other resolution keeps whatever
		// normal currently holds.
		if(GameGate.sharedInstance.GetResolutionType == ResolutionType.Samsun)
		{
			normal = samsunnormal;
		}else if(GameGate.sharedInstance.GetResolutionType == ResolutionType.iPX)
		{
			normal = ipxnormal;
		}else if(GameGate.sharedInstance.GetResolutionType == ResolutionType.Google)
		{
			normal = googlenormal;
		}

		Scissor scissor1 = JinxIpxContralCamera_Lv1.Camclip.GetComponent<Scissor>();
		Scissor scissor2 = JinxIpxContralCamera_Lv1.parCamera.GetComponent<Scissor>();

		// Both scissor cameras receive the same rect, so their visible areas match.
		scissor1.Set4CameraRect("camclip", normal);
		scissor2.Set4CameraRect("parCamera", normal);

	}

	//获取挑战等级
	private void SetLevelNumb()
	{
		int CurLevel = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetcurDarkModeLevel();

		int UnlockTravelIndex  = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(CurLevel).UnlockTravel;
		//1.显示当前等级-判断是否能挑战
		bool IsNotUnlock = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetMaxTravel()<UnlockTravelIndex; 
		// IsNotUnlock is true when the player's max travel is below the travel the current level
		// needs. IsMaxLevel is true once the level reaches GetLevelModeMaxLevel.
		bool IsMaxLevel = CurLevel >= JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetLevelModeMaxLevel();
		//不能挑战----难度暂时没有开启
		if(IsNotUnlock)
		{
			// Numbers below 10 get a leading zero, so 7 shows as 07. The level number below
			// follows the same rule.
			if(UnlockTravelIndex<10)
			{
				LabUnlockTravel.text =  "0"+UnlockTravelIndex.ToString();
			}else
			{
				LabUnlockTravel.text =  UnlockTravelIndex.ToString();
			}

			// The travel equal to PataMaxTravel shows ??? instead of a localized name.
			if(UnlockTravelIndex == GameStatisticsServiceImpl.PataMaxTravel)
			{
				LabLevelName.text = "???";
			}else
			{
				LabLevelName.text = GetTheTravelName(UnlockTravelIndex);
			}

		}
		//可以挑战
		else
		{
			bool isBigReward = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(CurLevel).iSBigReward;
			
			if(CurLevel<10)
			{
				LabLevelNum.text = "0"+CurLevel.ToString();
			}else
			{
				LabLevelNum.text = CurLevel.ToString();
			}

			// Big reward levels tint the number, icon and particles with HardColor. Other levels
			// reset all three to white, because the same objects are reused on every refresh.
			if(isBigReward)
			{
				LabLevelNum.color = HardColor;
				SprHardICON.color = HardColor;
				ParticHardICON.startColor = HardColor;
			}else
			{
				LabLevelNum.color = Color.white;
				SprHardICON.color = Color.white;
				ParticHardICON.startColor = Color.white;
			}
		}

		// Exactly one of the unlock and fight objects is shown. When IsMaxLevel is true, both are
		// hidden and only the max level start button appears.
		GobjTravelUnlock.SetActive(IsNotUnlock);
		GobjFight.SetActive(!IsNotUnlock);

		if(IsMaxLevel)//通关完游戏并且是最大等级
		{
			GobjFight.SetActive(false);
			GobjTravelUnlock.SetActive(false);

		}
		GobjMaxLevelStartBth.SetActive(IsMaxLevel);

	}

	private void ShowCompleteMaxLevelTip()
	{
		ShowGuide(false);
	}

	//关闭Dark Level 指南
	private void CloseGuideTips()
	{
		// Banning guide 10501 stops ResetDarkList from opening the guide again. The BGM stopped in
		// ShowGuide resumes here.
		GobjGuideTips.SetActive(false);
		//封锁该指南展现权限
		JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence(10501);
		JinxAudioService.AudioService.PlayBGM("BGM_UIJinx(BPM120)",4,true,true);
	}

	private string GetTheTravelName(int Travel)
	{
		// The key is built by appending the travel number, so travel 5 reads DarkTravelName5.
		return JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("DarkTravelName"+Travel);
	}

	//提示战役已解锁
	private void ShowUnlockLevel()
	{
		int CurLevel = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetcurDarkModeLevel();

		int UnlockTravelIndex  = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(CurLevel).UnlockTravel;

		// Builds an NGUI color-tagged message: the MAXTRAVELED text, the unlocking travel number,
		// a divider and the UNLOCK text, each with its own color tag.
		string contentTips ="[00F4FFFF]"+ JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("MAXTRAVELED")+"[FFE163FF]"+ UnlockTravelIndex+"[808080FF]  |  [FFFFFFFF]"+JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("UNLOCK");
		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(contentTips);

	}
}
