using UnityEngine;

/// <summary>
/// 旧版时间服务: 每天的次数, 按服务器日期 (JinxServerTimeServiceImpl) 每天一次
/// </summary>
public class DailyTimeService
{
	private const string DAY_SUFFIX = "_DAY";

	private string Today
	{
		get { return JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime().ToString("yyyy-MM-dd"); }
	}

	//今天还剩的次数
	public int GetDailyAmountOffSet(string key)
	{
		return PlayerPrefs.GetString(key + DAY_SUFFIX, string.Empty) == Today ? 0 : 1;
	}

	//用掉今天的次数
	public void UseDailyAmountCountOffSet(string key)
	{
		PlayerPrefs.SetString(key + DAY_SUFFIX, Today);
		PlayerPrefs.Save();
	}
}
