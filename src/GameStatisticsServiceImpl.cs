/*
 * Keeps the player's statistics and progress flags in PlayerPrefs, one key per value, with
 * per-item values stored under a fixed prefix followed by the item, level or travel id. Current
 * time comes from the server time service. Expiry times are kept as tick strings because
 * PlayerPrefs has no long type. Several answers are not stored here but fetched through
 * JinxServiceFactory from the role, weapon, equipment, hair, guide and game data services. Most
 * setters call PlayerPrefs.Save at once; SetOwnMarketDuiHuanInfoInPrefs lets the caller defer it.
 */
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
		// The day comes from GetCurSvDateTime formatted to year-month-day, so the time of day is
		// dropped and later calls on the same day return early. With no stored day the empty
		// default never matches, so the first call ever makes the total 1.
		string today = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime().ToString("yyyy-MM-dd");
		if (PlayerPrefs.GetString(LOGIN_LAST_DAY_KEY, string.Empty) == today)
		{
			return;
		}
		// The day is written before the count, and the Save below persists both together.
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
		// The level is stored as an int, and Middle is used when nothing is stored. The game data
		// service turns the level into the actual sensitivity value.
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

	public const string DOUBLE_REWARD_GOT_TIME_KEY = "JINX_DOUBLE_REWARD_GOT_TIME";
	public const string LANMAWEI_GET_TIMES_KEY = "JINX_LANMAWEI_GET_TIMES";
	//每开一次爱心宝箱涨的概率
	public const int LANMAWEI_GAILV_STEP = 20;
	public const string NOW_PUSH_CLOTH_ID_KEY = "JINX_NOW_PUSH_CLOTH_ID";
	//后面接试穿编号/物品编号
	public const string TRY_CLOTH_IS_PUSH_KEY = "JINX_TRY_CLOTH_IS_PUSH_";
	public const string TRYED_ID_KEY = "JINX_TRYED_ID_";
	public const string TRY_CLOTH_TIME_KEY = "JINX_TRY_CLOTH_TIME_";
	public const string YUREN_CHOUJIANG_COUNT_KEY = "JINX_YUREN_CHOUJIANG_COUNT";
	public const string YUREN_LIANXU_XIAOJIANG_KEY = "JINX_YUREN_LIANXU_XIAOJIANG";
	public const string AT_MAX_TRAVEL_PLAY_TIMES_KEY = "JINX_AT_MAX_TRAVEL_PLAY_TIMES_";
	public const string MARKET_DUIHUAN_OWN_KEY = "JINX_MARKET_DUIHUAN_OWN_";

	DateTime Now
	{
		get { return JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime(); }
	}

	/// <summary>
	/// A missing key and text that does not parse as a long both read as 0.
	/// </summary>
	static long GetLong(string key)
	{
		long value;
		return long.TryParse(PlayerPrefs.GetString(key, string.Empty), out value) ? value : 0;
	}

	static void SetLong(string key, long value)
	{
		PlayerPrefs.SetString(key, value.ToString());
		PlayerPrefs.Save();
	}

	static void SetBool(string key, bool value)
	{
		// Convert.ToInt32 maps true to 1 and false to 0, which matches the readers that test for
		// 1.
		PlayerPrefs.SetInt(key, Convert.ToInt32(value));
		PlayerPrefs.Save();
	}

	#region 分数加成
	public float GetCharacterBasicScoreMultiplier()
	{
		return JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().GetDefaultCharacter().scoreMultiplier;
	}

	public float GetWeaponBasicScoreMultiplier()
	{
		return JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().GetDefaultWeapon().scoreMultiplier;
	}

	public float GetEquipmentBasicScoreMultiplier()
	{
		JinxServiceFactory factory = JinxServiceFactory.SharedJinxServiceFactory();
		// The equipment multiplier is taken for whichever character the player service reports as
		// the default.
		return factory.GetEquipmentService().GetEquipmentScoreMultiplier(factory.GetJinxPlayerService().GetDefaultCharacterID());
	}
	#endregion

	#region 双倍奖励
	public long GetDoubleRewardGOTTime()
	{
		return GetLong(DOUBLE_REWARD_GOT_TIME_KEY);
	}

	public void SetDoubleRewardGOTTime(long ticks)
	{
		SetLong(DOUBLE_REWARD_GOT_TIME_KEY, ticks);
	}

	public bool isEndDoubleReward()
	{
		// With no end time stored, GetLong returns 0, so any current time is at or past it and the
		// reward counts as ended. The reward is active only while Now is strictly before the
		// stored ticks.
		return Now.Ticks >= GetDoubleRewardGOTTime();
	}
	#endregion

	#region 蓝马尾概率
	public int GetLanMaWeiGaiLv()
	{
		// Each counted opening adds LANMAWEI_GAILV_STEP points, capped at 100: 0 openings give 0,
		// 3 give 60, and 5 or more give 100.
		return Mathf.Min(100, PlayerPrefs.GetInt(LANMAWEI_GET_TIMES_KEY, 0) * LANMAWEI_GAILV_STEP);
	}

	public void addLanMaWeiGetTimes()
	{
		PlayerPrefs.SetInt(LANMAWEI_GET_TIMES_KEY, PlayerPrefs.GetInt(LANMAWEI_GET_TIMES_KEY, 0) + 1);
		PlayerPrefs.Save();
	}
	#endregion

	#region 试穿
	public string GetNowPushClothID()
	{
		// Once a cloth id is stored, it is returned unchanged until SetNowPushClothID(null)
		// deletes the key; only then is a new one chosen.
		if (!PlayerPrefs.HasKey(NOW_PUSH_CLOTH_ID_KEY))
		{
			// The data is copied into a new list so the sort below does not reorder the list held
			// by the game data service.
			System.Collections.Generic.List<JinxTryClothData> tryClothes = new System.Collections.Generic.List<JinxTryClothData>(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetAllTryClothData());
			tryClothes.Sort(new TryClothIndexComparerByLoginDays());
			// This takes the first cloth in sorted order whose push flag is unset or false, so
			// SetTryClothIsPush(id, true) removes a cloth from selection.
			JinxTryClothData next = tryClothes.Find(data => PlayerPrefs.GetInt(TRY_CLOTH_IS_PUSH_KEY + data.TryEQUIPID, 0) == 0);
			if (next == null)
			{
				// When every cloth has been pushed nothing is stored, so the next call searches
				// again.
				return null;
			}
			SetNowPushClothID(next.TryEQUIPID);
		}
		return PlayerPrefs.GetString(NOW_PUSH_CLOTH_ID_KEY);
	}

	public void SetNowPushClothID(string tryId)
	{
		if (tryId == null)
		{
			// Deleting the key, rather than storing a value, is what makes GetNowPushClothID pick
			// a fresh cloth next time.
			PlayerPrefs.DeleteKey(NOW_PUSH_CLOTH_ID_KEY);
		}
		else
		{
			PlayerPrefs.SetString(NOW_PUSH_CLOTH_ID_KEY, tryId);
		}
		PlayerPrefs.Save();
	}

	public void SetTryClothIsPush(string tryId, bool isPush)
	{
		SetBool(TRY_CLOTH_IS_PUSH_KEY + tryId, isPush);
	}

	public void SetTryedID(string tryId, bool isTryed)
	{
		SetBool(TRYED_ID_KEY + tryId, isTryed);
	}

	public long GetTryClothTime(string goodsId)
	{
		return GetLong(TRY_CLOTH_TIME_KEY + goodsId);
	}

	public void SetTryClothTime(string goodsId, long ticks)
	{
		SetLong(TRY_CLOTH_TIME_KEY + goodsId, ticks);
	}

	public bool isEndTryClothTime(string goodsId)
	{
		// Same rule as isEndDoubleReward: an item with no stored try time counts as ended.
		return Now.Ticks >= GetTryClothTime(goodsId);
	}

	public int isTryTimeAfterDays(string goodsId)
	{
		// This passes the PlayerPrefs key name under which the try end ticks are stored, not the
		// ticks themselves.
		return JinxServiceFactory.SharedJinxServiceFactory().GetTimeService().DistanceDayLastTime(TRY_CLOTH_TIME_KEY + goodsId);
	}
	#endregion

	#region 熊猫礼包
	public bool GetPandaItemState(string key)
	{
		// The caller's key is used as it is, with no prefix added.
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public void SetPandaItemState(string key, bool state)
	{
		SetBool(key, state);
	}
	#endregion

	#region 鱼人宝箱
	public int GetYuRenChoujiangCount()
	{
		return PlayerPrefs.GetInt(YUREN_CHOUJIANG_COUNT_KEY, 0);
	}

	public void SettYuRenChoujiangCount(int count)
	{
		PlayerPrefs.SetInt(YUREN_CHOUJIANG_COUNT_KEY, count);
		PlayerPrefs.Save();
	}

	public int GetYuRenLianXuXiaoJiang()
	{
		return PlayerPrefs.GetInt(YUREN_LIANXU_XIAOJIANG_KEY, 0);
	}

	public void SetYuRenLianXuXiaoJiangCount(int count)
	{
		PlayerPrefs.SetInt(YUREN_LIANXU_XIAOJIANG_KEY, count);
		PlayerPrefs.Save();
	}
	#endregion

	#region 免费金币
	public void RestATMaxTravlPlayTimes(int travel)
	{
		// The travel number is appended to the prefix, so travel 3 resets only the key
		// JINX_AT_MAX_TRAVEL_PLAY_TIMES_3.
		PlayerPrefs.SetInt(AT_MAX_TRAVEL_PLAY_TIMES_KEY + travel, 0);
		PlayerPrefs.Save();
	}
	#endregion

	#region 鱼人兑换
	public void SetOwnMarketDuiHuanInfoInPrefs(string duiHuanId, bool isOwn, bool needSave)
	{
		PlayerPrefs.SetInt(MARKET_DUIHUAN_OWN_KEY + duiHuanId, Convert.ToInt32(isOwn));
		// With needSave false the value is only set in PlayerPrefs memory, and a later
		// PlayerPrefs.Save persists it. This lets many entries be written with one save.
		if (needSave)
		{
			PlayerPrefs.Save();
		}
	}

	public bool GetOwnMarketDuiHuanInfoInPrefs(string duiHuanId)
	{
		return PlayerPrefs.GetInt(MARKET_DUIHUAN_OWN_KEY + duiHuanId, 0) == 1;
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
		// After deletion, any read of this key falls back to the default its reader passes.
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
		// The result is clamped to the number of levels: an unlock index of 7 with 5 levels gives
		// 5. With nothing stored, the unlock index starts at 1.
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
		// This compares the furthest travel reached with the level's UnlockTravel; a level needing
		// travel 4 unlocks once GetMaxTravel returns 4 or more.
		return GetMaxTravel() >= JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetJinxCurLevelRewardData(levelIndex).UnlockTravel;
	}

	public TiaoZhanZhuangTai GetTiaoZhanZhuangTai(int levelIndex)
	{
		int curLevel = GetcurDarkModeLevel();
		// With current level 3, levels 1 and 2 return PASS if their reward flag is 1 and COMPLETED
		// otherwise, level 3 returns NOW, and level 4 and above return FEATURE.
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
		// This is true only for the current level and only while a higher level exists: current 4
		// of 5 gives true, and current 5 of 5 gives false.
		return levelIndex == GetcurDarkModeLevel() && levelIndex < GetLevelModeMaxLevel();
	}
	#endregion

	#region 护士活动
	public string GetModelNameByReward(string rewardType)
	{
		// Only the first character decides the type, case-insensitively; an empty rewardType makes
		// Substring throw.
		switch (rewardType.Substring(0, 1).ToLower())
		{
		case "w":
			// Weapon paths upper-case the whole id, so w12 becomes Weapon/W12, while equipment and
			// hair ids keep their case, as in Hair/h00_48.
			return "Weapon/" + rewardType.ToUpper();
		case "e":
			return "Equipment/" + rewardType;
		case "h":
			return "Hair/" + rewardType;
		default:
			return string.Empty;
		}
	}

	public bool GetRewardIsOwn(string rewardType)
	{
		JinxServiceFactory factory = JinxServiceFactory.SharedJinxServiceFactory();
		switch (rewardType.Substring(0, 1).ToLower())
		{
		case "w":
			// The characters after the leading letter are parsed as the weapon number, so w12
			// looks up weapon 12 and a non-numeric tail throws FormatException.
			return factory.GetWeaponService().GetWeaponByWeaponId(int.Parse(rewardType.Substring(1))).isOwned;
		case "e":
			// Equipment ownership is checked for the default character only.
			return factory.GetEquipmentService().GetEquipmentPartByCharacter(rewardType, factory.GetJinxPlayerService().GetDefaultCharacterID()).isOwn;
		case "h":
			return factory.GetHairService().GetHairIsOwn(rewardType);
		default:
			return false;
		}
	}

	public bool getIsGailvUp()
	{
		DateTime now = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
		// Both ends are inclusive, unlike GameGate.isSpecialEventTime. The dates are parsed from
		// GameGate's Settings on every call, so GameGate.Awake must have run first.
		return now >= DateTime.Parse((string)GameGate.sharedInstance.Settings["NurseGailvUpStart"]) && now <= DateTime.Parse((string)GameGate.sharedInstance.Settings["NurseGailvUpEnd"]);
	}
	#endregion

	#region 局内教程跳过按钮
	public const string HUGE_GUIDE_SKIP_BTH_KEY = "JINX_HUGE_GUIDE_SKIP_BTH";
	public const string FMFYZB_GUIDE_SKIP_BTH_KEY = "JINX_FMFYZB_GUIDE_SKIP_BTH";

	public bool CanShowHugeGuideSkipBth()
	{
		// This stays false until SetCanShowHugeGuideSkipBth(true) stores 1.
		return PlayerPrefs.GetInt(HUGE_GUIDE_SKIP_BTH_KEY, 0) == 1;
	}

	public void SetCanShowHugeGuideSkipBth(bool canShow)
	{
		SetBool(HUGE_GUIDE_SKIP_BTH_KEY, canShow);
	}

	public bool CanShowFMFYZBGuideSkipBth()
	{
		return PlayerPrefs.GetInt(FMFYZB_GUIDE_SKIP_BTH_KEY, 0) == 1;
	}

	public void SetCanShowFMFYZBGuideSkipBth(bool canShow)
	{
		SetBool(FMFYZB_GUIDE_SKIP_BTH_KEY, canShow);
	}
	#endregion
}
