/*
 * Drives a popup that offers two guided tutorials whose buttons are gated by the player's maximum
 * travel from the game statistics service. ShowTheGuideTipsPopup colours the buttons before
 * opening the container. The guide handlers either start a normal game with a guide level
 * preloaded or, below the unlock distance, show a localized common popup naming that distance.
 * StartNewGuide clears both guide preload levels before activating the newbie guide, and the WEB_
 * methods open a guide page chosen by system language.
 */
using UnityEngine;

public class JinxGuideTipsPopup : MonoBehaviour {

    [SerializeField] private Transform container;
	[SerializeField] private UISprite SprJuguaiGuideButtonBG1;
	[SerializeField] private UISprite SprFMFYZBGuideButtonBG1;
	[SerializeField] private UISprite SprJuguaiGuideButtonBG2;
	[SerializeField] private UISprite SprFMFYZBGuideButtonBG2;
	[SerializeField] private UILabel LabJuguaiGuideButtonText;
	[SerializeField] private UILabel LabFMFYZBGuideButtonText;

	public void ShowTheGuideTipsPopup()
	{
		this.SetGuideButton ();
		this.container.gameObject.SetActive (true);
	}

	private void ShowJuGuaiGuide()
	{
		// The gate uses the best travel ever recorded, not the current run. At or above
		// UNLOCK_HUGEMONSTER_TRAVEL the guided game starts; otherwise the popup states the
		// requirement.
		if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetMaxTravel () >= GameStatisticsServiceImpl.UNLOCK_HUGEMONSTER_TRAVEL) 
		{
			this.StartHugeMonsterGuide ();
		} else 
		{
			string language = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("Equipement_UnlockTypeTips_TRAVELED");
			string unlock = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("UNLOCK");

			// The bracketed hex codes are NGUI colour tags that switch colour between the
			// localized prompt, the distance value, the separator and the unlock word.
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup("[FF7900FF]" + language + " [FFFFFFFF]" + GameStatisticsServiceImpl.UNLOCK_HUGEMONSTER_TRAVEL + "[898989FF] -[FFFFFFFF]  "+unlock);
		}
	}

	private void ShowFlyMonsterAndFeiYanZouBiGuide()
	{
		// This is the same gate as ShowJuGuaiGuide but checks UNLOCK_FLYMONSTER_TRAVEL, which
		// matches the separate lock that SetGuideButton applies to this button.
		if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetMaxTravel () >= GameStatisticsServiceImpl.UNLOCK_FLYMONSTER_TRAVEL) 
		{
			this.StartFlyMonsterAndFeiYanZouBiGuide ();
		} else 
		{
			string language = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("Equipement_UnlockTypeTips_TRAVELED");
			string unlock = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("UNLOCK");
			
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup("[FF7900FF]" + language + " [FFFFFFFF]" + GameStatisticsServiceImpl.UNLOCK_FLYMONSTER_TRAVEL + "[898989FF] -[FFFFFFFF]  "+unlock);
		}
	}

	private void  CloseTheGuideTipsPopup()
	{
		this.container.gameObject.SetActive (false);
	}

	private void  StartNewGuide()
	{
		this.CloseTheGuideTipsPopup ();
        // Both guide preload levels are removed so that neither guided level stays queued when the
        // newbie guide starts. START_GAME is posted last, after guide occurrence 0 is activated.
        JinxServiceFactory.SharedJinxServiceFactory().GetFunctionOpenService().RemovePreloadLevel(UnlockFunctionImpl.UNLOCK_FLYMONSTER_AND_FYZB_GUIDE);
		JinxServiceFactory.SharedJinxServiceFactory().GetFunctionOpenService().RemovePreloadLevel(UnlockFunctionImpl.UNLOCK_HUGEMONSTER_GUIDE);
		JinxServiceFactory.SharedJinxServiceFactory ().GetNewbieGuideService ().activateGuideOccurrence (0);
		NotificationCenter.DefaultCenter.PostNotification (this, JinXNotificationConstant.START_GAME);
	}

	/// <summary>
	/// 设置新手教程选项的按钮状态
	/// 1. 行程大于 UNLOCK_HUGEMONSTER_TRAVEL ，按钮亮
	/// 2.小于，  按钮灭
	/// </summary>
	private void  SetGuideButton()
	{
		// Each component is a hex byte divided by 255 to fit Unity's 0 to 1 Color range, and alpha
		// is 1 in every colour.
		Color m_color_destabled = new Color ((float)0x3F / (float)0xFF, (float) 0x3F / (float) 0xFF, (float)0x3F / (float)0xFF, 1f); //按钮灭
		Color m_color_destabled_bg2 = new Color ((float)0x40 / (float)0xFF, (float)0x40 / (float)0xFF, (float)0x40 / (float)0xFF, 1f);
		Color m_color_destabled_text = new Color ((float)0x7A / (float)0xFF, (float)0x7A / (float)0xFF, (float)0x7A / (float)0xFF, 1f);
	
		Color m_color_enabled = new Color ((float)0xD1 / (float)0xFF, (float)0xFF / (float) 0xFF, (float)0x00 / (float)0xFF, 1f); //按钮亮
		Color m_color_enabled_bg2 = new Color ((float)0xA7 / (float)0xFF, (float)0xCB / (float) 0xFF, (float)0x00 / (float)0xFF, 1f);
		Color m_color_enabled_text = new Color ((float)0x15 / (float)0xFF, (float)0x14 / (float) 0xFF, (float)0x14 / (float)0xFF, 1f);

		// Both buttons are first set by UNLOCK_HUGEMONSTER_TRAVEL; the fly-monster button is then
		// locked again below UNLOCK_FLYMONSTER_TRAVEL (the later one), which its click checks.
		if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetMaxTravel() < GameStatisticsServiceImpl.UNLOCK_HUGEMONSTER_TRAVEL) 
		{
			string strLock = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("LOCKING"); 

			this.SprJuguaiGuideButtonBG1.color = m_color_destabled;
			this.SprFMFYZBGuideButtonBG1.color = m_color_destabled;

			this.SprJuguaiGuideButtonBG2.color = m_color_destabled_bg2;
			this.SprFMFYZBGuideButtonBG2.color = m_color_destabled_bg2;

			this.LabJuguaiGuideButtonText.text = strLock;
			this.LabFMFYZBGuideButtonText.text = strLock;

			this.LabJuguaiGuideButtonText.color = m_color_destabled_text;
			this.LabFMFYZBGuideButtonText.color = m_color_destabled_text;

		} else 
		{
			// The enabled caption is a literal string, while the locked caption comes from the
			// language table.
			string strGO = "GO";

			this.SprJuguaiGuideButtonBG1.color = m_color_enabled;
			this.SprFMFYZBGuideButtonBG1.color = m_color_enabled;
			
			this.SprJuguaiGuideButtonBG2.color = m_color_enabled_bg2;
			this.SprFMFYZBGuideButtonBG2.color = m_color_enabled_bg2;
			
			this.LabJuguaiGuideButtonText.text = strGO;
			this.LabFMFYZBGuideButtonText.text = strGO;
			
			this.LabJuguaiGuideButtonText.color = m_color_enabled_text;
			this.LabFMFYZBGuideButtonText.color = m_color_enabled_text;

		}
		// For example, with max travel at or above UNLOCK_HUGEMONSTER_TRAVEL but below
		// UNLOCK_FLYMONSTER_TRAVEL, the Juguai button shows GO while the FMFYZB button shows the
		// LOCKING text.
		if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetMaxTravel() < GameStatisticsServiceImpl.UNLOCK_FLYMONSTER_TRAVEL) 
		{
			this.SprFMFYZBGuideButtonBG1.color = m_color_destabled;
			this.SprFMFYZBGuideButtonBG2.color = m_color_destabled_bg2;
			this.LabFMFYZBGuideButtonText.text = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("LOCKING");
			this.LabFMFYZBGuideButtonText.color = m_color_destabled_text;
		}

	}

	/// <summary>
	/// 开始揪怪引导
	/// </summary>
	private void StartHugeMonsterGuide()
	{
		this.CloseTheGuideTipsPopup();
		// The preload level is registered before the normal game is started, and then the same
		// tap-to-play statistics event as a regular start is recorded.
		// StartFlyMonsterAndFeiYanZouBiGuide follows this order with its own level.
		JinxServiceFactory.SharedJinxServiceFactory().GetFunctionOpenService().AddPreloadLevel(UnlockFunctionImpl.UNLOCK_HUGEMONSTER_GUIDE, true);
		GameStarter.SharedGameStarter.StartJinxNormalGame ();
		FlurryStatisticsGame.Func_Home_Click_Btn_TapToPlay_Normal ();
	}

	private void StartFlyMonsterAndFeiYanZouBiGuide()
	{
		this.CloseTheGuideTipsPopup();
		JinxServiceFactory.SharedJinxServiceFactory().GetFunctionOpenService().AddPreloadLevel(UnlockFunctionImpl.UNLOCK_FLYMONSTER_AND_FYZB_GUIDE, true);
		GameStarter.SharedGameStarter.StartJinxNormalGame ();
		FlurryStatisticsGame.Func_Home_Click_Btn_TapToPlay_Normal ();
	}

	private void WEB_JuGuaiGuide()
	{
		// Only an exact "Chinese" result picks the first page, and every other language gets the
		// second. The other two WEB_ methods follow the same rule.
		if (GameGate.sharedInstance._sysLanguage () == "Chinese") 
		{
			Application.OpenURL ("http://www.game-guides.example/monsterc.html");
		} else 
		{
			Application.OpenURL ("http://www.game-guides.example/monstere.html");
		}
	}

	private void WEB_FeiYanZouBiGuide()
	{
		if (GameGate.sharedInstance._sysLanguage () == "Chinese") 
		{
			Application.OpenURL ("http://www.game-guides.example/flyc.html");
		} else 
		{
			Application.OpenURL ("http://www.game-guides.example/flye.html");
		}
	}

	private void WEB_FlyMonsterGuide()
	{
		if (GameGate.sharedInstance._sysLanguage () == "Chinese") 
		{
			Application.OpenURL ("http://www.game-guides.example/flightc.html");
		} else 
		{
			Application.OpenURL ("http://www.game-guides.example/flighte.html");
		}
	}
}
