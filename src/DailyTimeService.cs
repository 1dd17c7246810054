/// <summary>
/// 旧版时间服务: 每天的次数 (每天一次), 交给 JinxServiceFactory 的 TimeService 按服务器日期判断
/// </summary>
public class DailyTimeService
{
	private TimeService JinxTime
	{
		get { return JinxServiceFactory.SharedJinxServiceFactory().GetTimeService(); }
	}

	//今天还剩的次数
	public int GetDailyAmountOffSet(string key)
	{
		return JinxTime.IsAfterLastTime(key) ? 1 : 0;
	}

	//用掉今天的次数
	public void UseDailyAmountCountOffSet(string key)
	{
		JinxTime.SetLastDateTime(key);
	}
}
