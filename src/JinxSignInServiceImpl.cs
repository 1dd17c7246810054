/*
 * Keeps the sign-in total and the per-id counters as PlayerPrefs ints; each add reads the value,
 * increments it by one and saves. Whether signing in is allowed depends on the TimeService date
 * mark and the length of the sign-in table.
 */
using UnityEngine;

/// <summary>
/// 签到, 每个值一个 PlayerPrefs key
/// </summary>
public class JinxSignInServiceImpl : JinxSignInService
{
	//上次签到的时间 (TimeService 的 key)
	public const string SIGN_IN_DAY_DATA_KEY_KEY = "JINX_SIGN_IN_LAST_TIME";
	public const string SIGN_IN_TOTAL_DAYS_KEY = "JINX_SIGN_IN_TOTAL_DAYS";
	//后面接编号
	public const string LIANXU_SIGNIN_DAYS_KEY = "JINX_LIANXU_SIGNIN_DAYS_";

	public int GetNewSignInTotalDays()
	{
		return PlayerPrefs.GetInt(SIGN_IN_TOTAL_DAYS_KEY, 0);
	}

	public void AddNewSignInTotalDays()
	{
		PlayerPrefs.SetInt(SIGN_IN_TOTAL_DAYS_KEY, GetNewSignInTotalDays() + 1);
		PlayerPrefs.Save();
	}

	public bool CanSigUp()
	{
		JinxServiceFactory factory = JinxServiceFactory.SharedJinxServiceFactory();
		// Both conditions must hold: with a 7-entry table and 7 days recorded, this stays false
		// whatever the date. Nothing in this class sets the SIGN_IN_DAY_DATA_KEY_KEY mark, so
		// AddNewSignInTotalDays on its own leaves the date condition unchanged.
		return factory.GetTimeService().IsAfterLastTime(SIGN_IN_DAY_DATA_KEY_KEY)
			&& GetNewSignInTotalDays() < factory.GetJinxGameDataService().GetJinxSignInDataList().Count;
	}

	public int GetLianxuSigninDays(int id)
	{
		return PlayerPrefs.GetInt(LIANXU_SIGNIN_DAYS_KEY + id, 0);
	}

	public void AddLianxuSigninDays(int id)
	{
		PlayerPrefs.SetInt(LIANXU_SIGNIN_DAYS_KEY + id, GetLianxuSigninDays(id) + 1);
		PlayerPrefs.Save();
	}
}
