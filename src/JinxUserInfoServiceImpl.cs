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
}
