/*
 * Shows the count of normal nurse chests and a FREE marker, and opens a chest on request, spending
 * a free chest before a normal one. JinxNursePageManager calls IniteNurseOpenChestPage each time
 * this tab is shown. Opening runs ClickOpenNurseChest, then RealClickOpenNurseChest, then
 * OpenChest, whose reward-close callback makes the manager refresh its pill labels and tab
 * markers. Counts are read from the user info service on every access, so nothing is cached here.
 */
using UnityEngine;

public class JinxNurseOpenChestPage : MonoBehaviour {

	[SerializeField] UILabel LabNurseChestCount;

	[SerializeField] GameObject FREE;

	[SerializeField] GameObject NurseChestShuoMingWindow;

	[SerializeField] GameObject GobjGuoQing;

	[SerializeField] JinxNursePageManager PageController;

	JinxUserInfoServiceImpl m_mgrUserInfo {
		get{ return (JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService() as JinxUserInfoServiceImpl); }
	}

	/// <summary>
	/// A count of zero or below means none, so a negative stored count also hides FREE.
	/// </summary>
	bool HaveFreeChest {
		get {
			if (m_mgrUserInfo.GetFreeNurseChestCount () > 0) {
				return true;
			}
			return false;
		}
	}

	bool HaveNormalChest {
		get {
			if (m_mgrUserInfo.GetNurseChestCount () > 0) {
				return true;
			}
			return false;
		}
	}

	bool NeedGaiLvUp {
		get {
			if (JinxServiceFactory.SharedJinxServiceFactory ().GetGameStatisticsService ().getIsGailvUp ()) {
				return true;
			}
			return false;
		}
	}

	//初始化开花界面
	public void IniteNurseOpenChestPage(){
		CheckNeedShowFreeTips ();
		RefreshNurseChestCount ();
		CloseNurseChestShuoMingWindow ();
	}

	#region button event
	//开启护士盒
	void ClickOpenNurseChest(){
		// When both counts are zero, a message from the language table is shown and nothing is
		// spent.
		if(HaveNormalChest || HaveFreeChest){
			RealClickOpenNurseChest();
		}else{
			string content = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_SimplePopup_NurseChestNotEnough");
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(content);
		}
	}
	#endregion

	//是否使用盒子 选免费的 还是买的
	void RealClickOpenNurseChest(){
		// Free chests are spent first. With 1 free and 3 normal, the free count drops to 0 and the
		// label stays at 3. On the normal path, the count is logged before it is decremented.
		if(HaveFreeChest){
			m_mgrUserInfo.SetFreeNurseChestCount(m_mgrUserInfo.GetFreeNurseChestCount()-1);
			FlurryStatisticsGame.HuShiEvent_OpenFreeHuShiChest(m_mgrUserInfo.GetNurseChestCount());
			CheckNeedShowFreeTips();
		}else{
			FlurryStatisticsGame.HuShiEvent_OpenHuShiChest(m_mgrUserInfo.GetNurseChestCount());
			m_mgrUserInfo.AddNurseChestCount(-1);
			RefreshNurseChestCount();
		}
		OpenChest();
	}

	//刷新护士盒数量
	void RefreshNurseChestCount(){
		LabNurseChestCount.text = m_mgrUserInfo.GetNurseChestCount ().ToString ();
	}

	void OpenChest(){
	chestPlayingUIManager.chestPlayingUIManagerInstance.NEWJinxUITreasureChestPageShow(
		"NC001",
		new System.Action(CloseRewardCallBack));
	}

	void CheckNeedShowFreeTips(){
		FREE.SetActive(HaveFreeChest);
	}

	void ShowNurseChestShuoMingWindow(){
		GobjGuoQing.SetActive(NeedGaiLvUp);
		NurseChestShuoMingWindow.SetActive(true);
		JinxAudioService.AudioService.PlaytAudioInterrupted("SFX_Window_Inform", 1.0f);
	}

	void CloseNurseChestShuoMingWindow(){
		NurseChestShuoMingWindow.SetActive(false);
	}

	/// <summary>
	/// Redraws the manager's pill labels and tab markers once the reward page closes.
	/// </summary>
	void CloseRewardCallBack(){
		PageController.RefreshPillCount();
		PageController.ShowYeQianFreeTips();
	}
}
