/*
 * Keeps several counters as PlayerPrefs ints that default to 0: the currencies, the free-chest and
 * event counters, and the nurse-event pills. The user id comes through a JinxUserService. The add
 * methods read the value, add to it and write it back with no floor, so spending is a negative
 * add, as the mystery shop does with -price. Two daily counters reset with the server date through
 * TimeService. The nurse exchange badge compares the pill counts with the exchange table.
 */
using UnityEngine;

/// <summary>
/// 用户信息, 每个值一个 PlayerPrefs key
/// </summary>
public class JinxUserInfoServiceImpl : JinxUserInfoService
{
	public const string COIN_COUNT_KEY = "JINX_COIN_COUNT";
	public const string DIAMOND_COUNT_KEY = "JINX_DIAMOND_COUNT";
	public const string YUREN_COIN_COUNT_KEY = "JINX_YUREN_COIN_COUNT";

	private IJinxUserService userService = new JinxUserService();

	/// <summary>
	/// 用户ID 就是本机的 open id
	/// </summary>
	public string GetJinxUserId()
	{
		// The id is whatever the user service returns as its PlayerPrefs open key; this class
		// stores no id of its own.
		return userService.GetUserPlayerprefsOpenKey();
	}

	#region 金币
	public int GetCoinCount()
	{
		return PlayerPrefs.GetInt(COIN_COUNT_KEY, 0);
	}

	public void AddCoinCount(int count)
	{
		PlayerPrefs.SetInt(COIN_COUNT_KEY, GetCoinCount() + count);
		PlayerPrefs.Save();
	}
	#endregion

	#region 钻石
	public int GetDiamondCount()
	{
		return PlayerPrefs.GetInt(DIAMOND_COUNT_KEY, 0);
	}

	public void AddDiamondCount(int count)
	{
		PlayerPrefs.SetInt(DIAMOND_COUNT_KEY, GetDiamondCount() + count);
		PlayerPrefs.Save();
	}
	#endregion

	#region 鱼人币
	public int GetYuRenCoinCount()
	{
		return PlayerPrefs.GetInt(YUREN_COIN_COUNT_KEY, 0);
	}

	/// <summary>
	/// needSave: 马上写盘; 否则等下次保存
	/// </summary>
	public void AddYuRenCoinCount(int count, bool needSave)
	{
		// Without needSave, the new value is only set in PlayerPrefs and reaches disk at the next
		// PlayerPrefs.Save from any caller.
		PlayerPrefs.SetInt(YUREN_COIN_COUNT_KEY, GetYuRenCoinCount() + count);
		if (needSave)
		{
			PlayerPrefs.Save();
		}
	}
	#endregion

	#region 每天一次的时间 (TimeService 的 key)
	public const string GET_LOVECHEST_TIME_KEY = "JINX_GET_LOVECHEST_TIME";
	public const string GET_YUREN_FREECHEST_TIME_KEY = "JINX_GET_YUREN_FREECHEST_TIME";
	public const string GET_YUREN_WATCHADGETCOIN_TIME_KEY = "JINX_GET_YUREN_WATCHADGETCOIN_TIME";
	#endregion

	#region 鱼人宝箱免费次数
	public const string YUREN_CHEST_FREE_TIMES_KEY = "JINX_YUREN_CHEST_FREE_TIMES";
	//每天免费次数
	public const int YuRenMaxGetTimes = 1;

	public int GetCanGetYuRenChestTimes()
	{
		return PlayerPrefs.GetInt(YUREN_CHEST_FREE_TIMES_KEY, 0);
	}

	public void SetCanGetYuRenChestTimes(int times)
	{
		PlayerPrefs.SetInt(YUREN_CHEST_FREE_TIMES_KEY, times);
		PlayerPrefs.Save();
	}
	#endregion

	#region 活动参加次数
	public const string EVENT_CAN_JOIN_COUNT_KEY = "JINX_EVENT_CAN_JOIN_COUNT";

	public int GetEventCanJoinCount()
	{
		return PlayerPrefs.GetInt(EVENT_CAN_JOIN_COUNT_KEY, 0);
	}

	public void SetEventCanJoinCount(int count)
	{
		PlayerPrefs.SetInt(EVENT_CAN_JOIN_COUNT_KEY, count);
		PlayerPrefs.Save();
	}
	#endregion

	#region 护士活动: 四种药, 护士盒, 每天看广告得金药的次数和免费护士盒
	public const string NURSE_LANYAO_COUNT_KEY = "JINX_NURSE_LANYAO_COUNT";
	public const string NURSE_HONGYAO_COUNT_KEY = "JINX_NURSE_HONGYAO_COUNT";
	public const string NURSE_LANHONGYAO_COUNT_KEY = "JINX_NURSE_LANHONGYAO_COUNT";
	public const string NURSE_JINYAO_COUNT_KEY = "JINX_NURSE_JINYAO_COUNT";
	public const string NURSE_CHEST_COUNT_KEY = "JINX_NURSE_CHEST_COUNT";
	public const string WATCHAD_GET_JINYAO_KEY = "JINX_WATCHAD_GET_JINYAO";
	public const string FREE_NURSE_CHEST_KEY = "JINX_FREE_NURSE_CHEST";
	//每天看广告得金药的次数, 每天的免费护士盒
	public const int WATCHAD_GET_JINYAO_TIMES = 3;
	public const int FREE_NURSE_CHEST_TIMES = 1;

	public int GetNurseLanYaoCount() { return PlayerPrefs.GetInt(NURSE_LANYAO_COUNT_KEY, 0); }
	public int GetNurseHongYaoCount() { return PlayerPrefs.GetInt(NURSE_HONGYAO_COUNT_KEY, 0); }
	public int GetNurseLanHongCount() { return PlayerPrefs.GetInt(NURSE_LANHONGYAO_COUNT_KEY, 0); }
	public int GetNurseJinYaoCount() { return PlayerPrefs.GetInt(NURSE_JINYAO_COUNT_KEY, 0); }
	public int GetNurseChestCount() { return PlayerPrefs.GetInt(NURSE_CHEST_COUNT_KEY, 0); }

	public void AddNurseLanYaoCount(int count) { AddCount(NURSE_LANYAO_COUNT_KEY, count); }
	public void AddNurseHongYaoCount(int count) { AddCount(NURSE_HONGYAO_COUNT_KEY, count); }
	public void AddNurseLanHongYaoCount(int count) { AddCount(NURSE_LANHONGYAO_COUNT_KEY, count); }
	public void AddNurseJinYaoCount(int count) { AddCount(NURSE_JINYAO_COUNT_KEY, count); }
	public void AddNurseChestCount(int count) { AddCount(NURSE_CHEST_COUNT_KEY, count); }

	/// <summary>
	/// Shared by the five nurse adders: 2 stored plus 3 gives 5, which is saved at once; a negative
	/// count subtracts.
	/// </summary>
	private static void AddCount(string key, int count)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + count);
		PlayerPrefs.Save();
	}

	public int GetWatchADGetJinYaoCount() { return GetTodayCount(WATCHAD_GET_JINYAO_KEY, WATCHAD_GET_JINYAO_TIMES); }
	public void SetWatchADGetJinYaoCount(int count) { SetTodayCount(WATCHAD_GET_JINYAO_KEY, count); }
	public int GetFreeNurseChestCount() { return GetTodayCount(FREE_NURSE_CHEST_KEY, FREE_NURSE_CHEST_TIMES); }
	public void SetFreeNurseChestCount(int count) { SetTodayCount(FREE_NURSE_CHEST_KEY, count); }

	//按服务器日期 (TimeService): 今天还没用过时是每天的次数
	private static int GetTodayCount(string key, int timesADay)
	{
		// Until today is marked, the full daily allowance is returned whatever is stored; the
		// watch-ad counter gives 3 on a new day. The mark key is the count key plus "_DAY", for
		// example "JINX_WATCHAD_GET_JINYAO_DAY".
		return JinxServiceFactory.SharedJinxServiceFactory().GetTimeService().IsAfterLastTime(key + "_DAY") ? timesADay : PlayerPrefs.GetInt(key, 0);
	}

	private static void SetTodayCount(string key, int count)
	{
		// The day is marked before the count is stored, so the stored count is what reads return
		// for the rest of the day: after SetWatchADGetJinYaoCount(2), reads return 2, not 3.
		JinxServiceFactory.SharedJinxServiceFactory().GetTimeService().SetLastDateTime(key + "_DAY");
		PlayerPrefs.SetInt(key, count);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// 兑换页签的 "新" 标记: 有还没得到的奖励, 药已够兑换
	/// </summary>
	public bool NeedShowNurseDuiHuanNewTips()
	{
		// The as-cast needs the factory to create JinxGameDataServiceImpl, because
		// GetNurseDuiHuanList is not on the interface.
		foreach (JinxNurseDuiHuanItemInfo info in (JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService() as JinxGameDataServiceImpl).GetNurseDuiHuanList())
		{
			// Returns true at the first entry whose reward is not yet owned and whose four needs
			// are all met. For example, needs of 2/0/1/0 pass against counts of 3/0/1/5.
			if (!JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetRewardIsOwn(info.NurseDuiHuanReward.rewardType)
				&& GetNurseLanYaoCount() >= info.NeedLanYao && GetNurseHongYaoCount() >= info.NeedHongYao
				&& GetNurseLanHongCount() >= info.NeedLanHongYao && GetNurseJinYaoCount() >= info.NeedJinYao)
			{
				return true;
			}
		}
		return false;
	}
	#endregion
}
