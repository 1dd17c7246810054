/*
 * Sends analytics events through FlurryAgent. Each public method fixes an event name and fills in
 * parameter pairs, so several methods share one event and differ only in a parameter such as Btn,
 * Way, Guide, Action or Place. All of them go through LogEvent, which builds the parameter
 * dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏统计打点, 每个方法通过 FlurryAgent 发送一个事件
/// 
/// 事件名按功能分组, 具体的按钮/途径/结果放在参数里.
/// </summary>
public static class FlurryStatisticsGame
{
	private static void LogEvent(string eventId, params string[] keyValues)
	{
		IDictionary<string, string> parameters = new Dictionary<string, string>();
		// keyValues is read as alternating key and value, and an odd trailing key is dropped:
		// ("A", "1", "B") gives only A=1. A repeated key makes Dictionary.Add throw.
		for (int i = 0; i + 1 < keyValues.Length; i += 2)
		{
			parameters.Add(keyValues[i], keyValues[i + 1]);
		}
		FlurryAgent.logEvent(eventId, parameters, false);
	}

	#region 货币获得途径
	public static void Coin_Get_Way_SignIn(int count)
	{
		// Counts are sent as text, because every parameter value is a string.
		LogEvent("Coin_Get_Way", "Way", "SignIn", "Count", count.ToString());
	}

	public static void Diamond_Get_Way_SignIn(int count)
	{
		LogEvent("Diamond_Get_Way", "Way", "SignIn", "Count", count.ToString());
	}
	#endregion

	#region 主页按钮
	public static void Func_Home_Click_Btn_TapToPlay_Normal()
	{
		LogEvent("Func_Home_Click_Btn", "Btn", "TapToPlay_Normal");
	}

	public static void Func_Home_Click_Btn_TapToPlay_DARK()
	{
		LogEvent("Func_Home_Click_Btn", "Btn", "TapToPlay_DARK");
	}

	//签到按钮 0 普通签到, 1 看广告签到
	public static void Signin_Click_Btn(int btn)
	{
		// Any value other than 0 is reported as WatchAD, not only 1.
		LogEvent("Signin_Click_Btn", "Btn", btn == 0 ? "SignIn" : "WatchAD");
	}

	//熊猫礼包页, 点了哪个按钮哪个为 1
	public static void ShopPandaPageAllBthDetail(int btn1, int btn2, int btn3)
	{
		// The three flags go as separate parameters of one event: (0, 1, 0) sends Btn1=0, Btn2=1,
		// Btn3=0.
		LogEvent("ShopPandaPage_Click_Btn", "Btn1", btn1.ToString(), "Btn2", btn2.ToString(), "Btn3", btn3.ToString());
	}
	#endregion

	#region 指南
	public static void Guide_CompleteHugeMonster(int step)
	{
		// Both guide methods use the Guide_Complete event and differ only in the Guide parameter.
		LogEvent("Guide_Complete", "Guide", "HugeMonster", "Step", step.ToString());
	}

	public static void Guide_CompleteFYZBANDFlyMonster(int step)
	{
		LogEvent("Guide_Complete", "Guide", "FYZBANDFlyMonster", "Step", step.ToString());
	}
	#endregion

	#region 护士活动
	public static void HuShiEvent_ClickDuiHuanBth(string rewardType)
	{
		// All the nurse-event methods use the HuShiEvent event name and are told apart by Action.
		LogEvent("HuShiEvent", "Action", "ClickDuiHuanBth", "Reward", rewardType);
	}

	public static void HuShiEvent_SuccessDuiHuanReward(string rewardType)
	{
		LogEvent("HuShiEvent", "Action", "SuccessDuiHuanReward", "Reward", rewardType);
	}

	public static void HuShiEvent_OpenHuShiChest(int chestCount)
	{
		LogEvent("HuShiEvent", "Action", "OpenHuShiChest", "ChestCount", chestCount.ToString());
	}

	public static void HuShiEvent_OpenFreeHuShiChest(int chestCount)
	{
		LogEvent("HuShiEvent", "Action", "OpenFreeHuShiChest", "ChestCount", chestCount.ToString());
	}
	#endregion

	#region 挑战关卡
	public static void LevelMode_startDetail(int levelIndex)
	{
		LogEvent("LevelMode_start", "Level", levelIndex.ToString());
	}
	#endregion

	#region 录屏
	public static void Save_Video()
	{
		LogEvent("Video", "Action", "Save");
	}

	public static void Share_Video_Douyin()
	{
		LogEvent("Video", "Action", "Share_Douyin");
	}
	#endregion

	#region 广告
	//插屏广告播放完成次数
	public static void Total_WatchInstlAD()
	{
		// Both totals use the one event Total_WatchAD, with Type set to Instl or jili.
		LogEvent("Total_WatchAD", "Type", "Instl");
	}

	//激励广告播放完成次数
	public static void Total_WatchjiliAD()
	{
		LogEvent("Total_WatchAD", "Type", "jili");
	}

	//看广告: false 点击/失败, true 成功
	public static void WatchAD_SignInEveryDay(bool success)
	{
		LogWatchAD("SignInEveryDay", success);
	}

	public static void WatchAD_GetHuShiJinYao(bool success)
	{
		LogWatchAD("GetHuShiJinYao", success);
	}

	public static void WatchAD_GetHuShiJinYaoSuccess(bool success)
	{
		LogWatchAD("GetHuShiJinYaoSuccess", success);
	}

	public static void WatchAD_GetYRGift(bool success)
	{
		LogWatchAD("GetYRGift", success);
	}

	public static void WatchAD_TryCloth(string clothName, bool success)
	{
		// Unlike the LogWatchAD cases, this adds a third pair between Place and Success.
		LogEvent("WatchAD", "Place", "TryCloth", "Cloth", clothName, "Success", success.ToString());
	}

	public static void WatchAD_UnlockDarkModeLevel(int levelIndex, bool success)
	{
		LogEvent("WatchAD", "Place", "UnlockDarkModeLevel", "Level", levelIndex.ToString(), "Success", success.ToString());
	}

	private static void LogWatchAD(string place, bool success)
	{
		// success is sent through bool.ToString(), so the value is "True" or "False".
		LogEvent("WatchAD", "Place", place, "Success", success.ToString());
	}
	#endregion
}
