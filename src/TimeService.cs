using System;
using UnityEngine;

/// <summary>
/// 时间服务: 按服务器时间记某件事上一次做的时间 (每件事一个 PlayerPrefs key), 判断是否已到新的一天
/// 
/// 时间存成 Ticks 字符串; 没记过的 key 当作很久以前
/// </summary>
public class TimeService
{
	DateTime Now
	{
		get { return JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime(); }
	}

	DateTime GetLastDateTime(string key)
	{
		long ticks;
		if (long.TryParse(PlayerPrefs.GetString(key, string.Empty), out ticks))
		{
			return new DateTime(ticks);
		}
		return DateTime.MinValue;
	}

	/// <summary>
	/// 记下现在 (服务器时间)
	/// </summary>
	public void SetLastDateTime(string key)
	{
		PlayerPrefs.SetString(key, Now.Ticks.ToString());
		PlayerPrefs.Save();
	}

	/// <summary>
	/// 今天 (服务器日期) 在上次记下的那天之后: 上次是昨天或更早, 或没记过
	/// </summary>
	public bool IsAfterLastTime(string key)
	{
		return DistanceDayLastTime(key) >= 1;
	}

	/// <summary>
	/// 上次记下的那天到今天隔了几天 (按日期算, 昨天 23:59 到今天 00:01 也是 1 天)
	/// </summary>
	public int DistanceDayLastTime(string key)
	{
		return (int)Math.Min(int.MaxValue, (Now.Date - GetLastDateTime(key).Date).TotalDays);
	}
}
