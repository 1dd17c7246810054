/*
 * A single shared instance, created on first use, that hands out JinxServerClock.Now as the
 * current server time.
 */
using System;
using JinxServer;

/// <summary>
/// 服务器时间
/// 
/// 游戏里所有按天/倒计时的规则都用服务器时间, 不用本机时间
/// </summary>
public class JinxServerTimeServiceImpl
{
	private static JinxServerTimeServiceImpl _sharedInstance;

	public static JinxServerTimeServiceImpl SharedJinxServerTimeService
	{
		get
		{
			if (_sharedInstance == null)
			{
				_sharedInstance = new JinxServerTimeServiceImpl();
			}
			return _sharedInstance;
		}
	}

	/// <summary>
	/// 当前服务器时间
	/// </summary>
	public DateTime GetCurSvDateTime()
	{
		// Every call reads the clock again; nothing is cached.
		return JinxServerClock.Now;
	}
}
