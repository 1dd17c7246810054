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
}
