using System;
using UnityEngine;

/// <summary>
/// 游戏统计, 每个值一个 PlayerPrefs key
/// </summary>
public class GameStatisticsServiceImpl : GameStatisticsService
{
	public const string LOGIN_TOTAL_DAYS_KEY = "JINX_LOGIN_TOTAL_DAYS";
	public const string LOGIN_LAST_DAY_KEY = "JINX_LOGIN_LAST_DAY";
	public const string WATCH_AD_TIMES_KEY = "JINX_WATCH_AD_TIMES";
	public const string WATCH_AD_LEIJI_TIMES_KEY = "JINX_WATCH_AD_LEIJI_TIMES";

	#region 登录天数
	public int GetLogInTotalDays()
	{
		return PlayerPrefs.GetInt(LOGIN_TOTAL_DAYS_KEY, 0);
	}

	public void AddLogInTotalDays()
	{
		string today = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime().ToString("yyyy-MM-dd");
		if (PlayerPrefs.GetString(LOGIN_LAST_DAY_KEY, string.Empty) == today)
		{
			return;
		}
		PlayerPrefs.SetString(LOGIN_LAST_DAY_KEY, today);
		PlayerPrefs.SetInt(LOGIN_TOTAL_DAYS_KEY, GetLogInTotalDays() + 1);
		PlayerPrefs.Save();
	}
	#endregion

	#region 看广告次数
	public void addWatchADTimes()
	{
		PlayerPrefs.SetInt(WATCH_AD_TIMES_KEY, PlayerPrefs.GetInt(WATCH_AD_TIMES_KEY, 0) + 1);
		PlayerPrefs.Save();
	}

	public void addWatchADLeijiTimes(int count)
	{
		PlayerPrefs.SetInt(WATCH_AD_LEIJI_TIMES_KEY, PlayerPrefs.GetInt(WATCH_AD_LEIJI_TIMES_KEY, 0) + count);
		PlayerPrefs.Save();
	}
	#endregion

	#region 操作灵敏度, 性别
	public const string GAME_CONTROL_LINMINGDU_KEY = "JINX_GAME_CONTROL_LINMINGDU";
	public const string PLAYER_GENDER_KEY = "JINX_PLAYER_GENDER";
	public const string IS_CHANGE_GENDER_KEY = "JINX_IS_CHANGE_GENDER";

	public float GetGameControlLinmingdu()
	{
		ShouGanLevel level = (ShouGanLevel)PlayerPrefs.GetInt(GAME_CONTROL_LINMINGDU_KEY, (int)ShouGanLevel.Middle);
		return JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLingMinduFromShouganLevel(level);
	}

	public void SetGameControlLinmingdu(ShouGanLevel level)
	{
		PlayerPrefs.SetInt(GAME_CONTROL_LINMINGDU_KEY, (int)level);
		PlayerPrefs.Save();
	}

	public void SetPlayerGender(JinxGender gender)
	{
		PlayerPrefs.SetInt(PLAYER_GENDER_KEY, (int)gender);
		PlayerPrefs.Save();
	}

	public void SetIsChangeGender(bool isChange)
	{
		PlayerPrefs.SetInt(IS_CHANGE_GENDER_KEY, isChange ? 1 : 0);
		PlayerPrefs.Save();
	}
	#endregion

	#region 行程, 教程
	public const string MAX_TRAVEL_KEY = "JINX_MAX_TRAVEL";
	public const string COMPLETE_FLYMONSTER_AND_FYZB_PLAY_TIMES_KEY = "JINX_COMPLETE_FLYMONSTER_AND_FYZB_PLAY_TIMES";
	//教程按最大行程解锁
	public const int UNLOCK_HUGEMONSTER_TRAVEL = 3;
	public const int UNLOCK_FLYMONSTER_TRAVEL = 5;

	public int GetMaxTravel()
	{
		return PlayerPrefs.GetInt(MAX_TRAVEL_KEY, 0);
	}

	public bool CanSkipHugeGuide()
	{
		return JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().GetNoQiangzhiHugeGuide();
	}

	public bool CanSkipFMFYZBGuide()
	{
		return JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().GetNoQiangzhiFMFYZBGuide();
	}

	public void DeletComleteFlyMonsterAndFYZBPlayOneTimes()
	{
		PlayerPrefs.DeleteKey(COMPLETE_FLYMONSTER_AND_FYZB_PLAY_TIMES_KEY);
		PlayerPrefs.Save();
	}
	#endregion

	#region 挑战 (爬塔) 模式
	public const string IS_PATA_MODE_KEY = "JINX_IS_PATA_MODE";
	public const string PATA_MODE_INDEX_KEY = "JINX_PATA_MODE_INDEX";
	public const string PATA_MODE_UNLOCK_INDEX_KEY = "JINX_PATA_MODE_UNLOCK_INDEX";
	public const string PATA_MODE_REWARD_GET_KEY = "JINX_PATA_MODE_REWARD_GET_";
	//挑战关卡列表的第一个与最后一个行程
	public const int UnlockQianChongTaTravl = 2;
	public const int PataMaxTravel = 5;

	public int GetcurDarkModeLevel()
	{
		return Mathf.Min(GetPaTaModeUnlcokIndex(), GetLevelModeMaxLevel());
	}

	public int GetLevelModeMaxLevel()
	{
		return JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLevelModeCount();
	}

	public void SetisPaTaMode(bool isPaTaMode)
	{
		PlayerPrefs.SetInt(IS_PATA_MODE_KEY, isPaTaMode ? 1 : 0);
		PlayerPrefs.Save();
	}

	public void SetPaTaModeIndex(int levelIndex)
	{
		PlayerPrefs.SetInt(PATA_MODE_INDEX_KEY, levelIndex);
		PlayerPrefs.Save();
	}

	public int GetPaTaModeUnlcokIndex()
	{
		return PlayerPrefs.GetInt(PATA_MODE_UNLOCK_INDEX_KEY, 1);
	}

	public void SetPaTaModeUnlockIndex(int levelIndex)
	{
		PlayerPrefs.SetInt(PATA_MODE_UNLOCK_INDEX_KEY, levelIndex);
		PlayerPrefs.Save();
	}

	public bool GetPaTaModeLevelTraveliSUnlock(int levelIndex)
	{
		return GetMaxTravel() >= JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(levelIndex).UnlockTravel;
	}

	public TiaoZhanZhuangTai GetTiaoZhanZhuangTai(int levelIndex)
	{
		int curLevel = GetcurDarkModeLevel();
		if (levelIndex < curLevel)
		{
			return PlayerPrefs.GetInt(PATA_MODE_REWARD_GET_KEY + levelIndex, 0) == 1 ? TiaoZhanZhuangTai.PASS : TiaoZhanZhuangTai.COMPLETED;
		}
		return levelIndex == curLevel ? TiaoZhanZhuangTai.NOW : TiaoZhanZhuangTai.FEATURE;
	}

	public void SetPataModeRewardisGet(int levelIndex)
	{
		PlayerPrefs.SetInt(PATA_MODE_REWARD_GET_KEY + levelIndex, 1);
		PlayerPrefs.Save();
	}

	public bool CanWatchADUnlockDarkLevel(int levelIndex)
	{
		return levelIndex == GetcurDarkModeLevel() && levelIndex < GetLevelModeMaxLevel();
	}
	#endregion
}
