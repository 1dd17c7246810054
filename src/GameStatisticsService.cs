/// <summary>
/// 游戏统计
/// </summary>
public interface GameStatisticsService
{
	/// <summary>
	/// 累计登录天数 (按服务器日期, 一天只算一次)
	/// </summary>
	int GetLogInTotalDays();
	/// <summary>
	/// 今天登录: 服务器日期换了才加一天
	/// </summary>
	void AddLogInTotalDays();
	/// <summary>
	/// 看完广告次数 +1
	/// </summary>
	void addWatchADTimes();
	/// <summary>
	/// 累计看广告次数 +count
	/// </summary>
	void addWatchADLeijiTimes(int count);
}
