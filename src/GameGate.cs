/*
 * Boots the game from the first scene and keeps itself alive across scene loads. Awake does the
 * setup in order: it classifies the screen, reads the JSON settings asset into properties and the
 * raw Settings tree, and records today's login. It then initialises the LightGame SDK and ad
 * manager, runs iOS-only setup, creates the home-screen services and subscribes to the start-game
 * notification. Start then loads the home scene. Other code reaches these values through the
 * static sharedInstance, so they are valid only after this Awake has run.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;
using FenvaDex.Union;

/// <summary>
/// 游戏入口
/// 
/// 1、按屏幕判断分辨率类型
/// 2、系统语言
/// 3、读取配置 (广告名称, 鱼人活动时间, 是否可支付)
/// 4、加载主页 SC_Home
/// </summary>
public class GameGate : MonoBehaviour
{
	public static GameGate sharedInstance;

	//配置文件 Resources/GameGateSettings.json
	public const string SETTINGS_PATH = "GameGateSettings";
	public const string HOME_SCENE = "SC_Home";

	public ResolutionType GetResolutionType { get; private set; }
	public string StartRewardADName { get; private set; }
	public string StartInitalADName { get; private set; }
	public DateTime YRStartTime { get; private set; }
	public DateTime YREndTime { get; private set; }
	private bool canPay;
	//配置原文, 其他模块从这里读自己的配置
	public JsonData Settings { get; private set; }

	void Awake()
	{
		sharedInstance = this;
		// Without this the LoadScene in Start would destroy the object, and sharedInstance would
		// point at a destroyed object whose Settings later scenes still read.
		DontDestroyOnLoad(gameObject);
		//SDK 回调从 Java 线程转回主线程, 要在主线程先建好
		FenvaDex.Union.UnityDispatcher.Init();
		GetResolutionType = ResolutionByScreen(Screen.width, Screen.height);
		Settings = JsonMapper.ToObject(Resources.Load<TextAsset>(SETTINGS_PATH).text);
		StartRewardADName = (string)Settings["StartRewardADName"];
		StartInitalADName = (string)Settings["StartInitalADName"];
		// A malformed YRStartTime or YREndTime makes DateTime.Parse throw, and the rest of Awake
		// does not run.
		YRStartTime = DateTime.Parse((string)Settings["YRStartTime"]);
		YREndTime = DateTime.Parse((string)Settings["YREndTime"]);
		canPay = (bool)Settings["CanPay"];
		Debug.Log("GameGate: resolution " + GetResolutionType + ", language " + _sysLanguage() + ", reward ad " + StartRewardADName);
		//核心服务, 记今天登录
		GameStatisticsService statistics = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService();
		statistics.AddLogInTotalDays();
		Debug.Log("GameGate: core services ready, server time " + JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime() + ", login days " + statistics.GetLogInTotalDays());
		LightGameSDK.Init(new LightGameConfig.Builder().AppID((string)Settings["LGAppID"]).AppName((string)Settings["LGAppName"]).Channel((string)Settings["LGChannel"]).Build());
		SDKADTotalManager.sharedInstance.Init();
		Debug.Log("GameGate: ad manager and LightGame SDK set up");
		//iOS: 平台中心登录, 本地推送
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			new kenel.third.IOSCenter().Init();
			IOSLocalNotification.FirstRun();
		}
		//首页各界面的服务, 奖励界面 (接开宝箱的通知) 和通用弹窗, 在第一个界面之前建好
		JinxServiceFactory factory = JinxServiceFactory.SharedJinxServiceFactory();
		factory.GetJinxUserInfoService();
		factory.GetJinxGameDataService();
		factory.GetJinxRewardService();
		factory.GetTimeService();
		factory.GetJinxSignInService();
		factory.GetJinxRoleService();
		factory.GetWeaponService();
		factory.GetEquipmentService();
		factory.GetHairService();
		factory.GetJinxPlayerService();
		factory.GetJinxEventService();
		//引导弹窗 JinxGuideTipsPopup.StartNewGuide 发出的开局通知
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.START_GAME);
		Debug.Log("GameGate: home services ready, reward page " + chestPlayingUIManager.chestPlayingUIManagerInstance.name + ", popup " + JinxCommonPopup.jinxCommonPopupInstance.name);
	}

	void Start()
	{
		Debug.Log("GameGate: loading " + HOME_SCENE);
		// This runs after every Awake in the scene has finished. The default single mode replaces
		// the gate scene, and this object survives only because of DontDestroyOnLoad.
		SceneManager.LoadScene(HOME_SCENE);
	}

	//同其他引导按钮一样开始普通游戏
	void START_GAME()
	{
		GameStarter.SharedGameStarter.StartJinxNormalGame();
	}

	/// <summary>
	/// Orientation does not matter because the long side is divided by the short side. For example,
	/// 2048x2732 gives ratio 1.33 and short side 2048, so iPadPro; 1536x2048 gives iPad; 2436x1125
	/// gives 2.17, so iPX; 2960x1440 gives 2.06, so Samsun; 2160x1080 gives 2.0, so Google; and
	/// 1920x1080 gives 1.78, so Normal.
	/// </summary>
	public static ResolutionType ResolutionByScreen(int width, int height)
	{
		float shortSide = Mathf.Min(width, height);
		float ratio = Mathf.Max(width, height) / shortSide;
		if (ratio < 1.5f)
		{
			return shortSide >= 2048 ? ResolutionType.iPadPro : ResolutionType.iPad;
		}
		// The thresholds are tested from the widest down, so each later test only sees ratios
		// below the earlier bound.
		if (ratio >= 2.1f)
		{
			return ResolutionType.iPX;
		}
		if (ratio >= 2.03f)
		{
			return ResolutionType.Samsun;
		}
		if (ratio >= 1.9f)
		{
			return ResolutionType.Google;
		}
		return ResolutionType.Normal;
	}

	public bool CanPay()
	{
		return canPay;
	}

	//鱼人活动时间内 (服务器时间)
	public bool isSpecialEventTime()
	{
		DateTime now = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
		// The range is half-open: the start instant counts as inside and the end instant does not.
		return now >= YRStartTime && now < YREndTime;
	}

	//系统语言, 中文统一为 "Chinese"
	public string _sysLanguage()
	{
		string lang = Application.systemLanguage.ToString();
		// Every SystemLanguage name starting with Chinese, such as ChineseSimplified or
		// ChineseTraditional, becomes one value; other names such as English pass through
		// unchanged.
		return lang.StartsWith("Chinese") ? "Chinese" : lang;
	}
}
