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
	/// <summary>
	/// 操作灵敏度: 存的是档位, 取出的是该档位的灵敏度 (没设过为中档)
	/// </summary>
	float GetGameControlLinmingdu();
	void SetGameControlLinmingdu(ShouGanLevel level);
	/// <summary>
	/// 玩家选的性别
	/// </summary>
	void SetPlayerGender(JinxGender gender);
	/// <summary>
	/// 性别改过 (要换角色模型)
	/// </summary>
	void SetIsChangeGender(bool isChange);
	/// <summary>
	/// 最远到过的行程
	/// </summary>
	int GetMaxTravel();
	/// <summary>
	/// 巨怪/飞怪和飞檐走壁教程完成过一次, 介绍页可显示跳过按钮
	/// </summary>
	bool CanSkipHugeGuide();
	bool CanSkipFMFYZBGuide();
	/// <summary>
	/// 跳过教程: 清掉完成飞怪和飞檐走壁后玩的局数
	/// </summary>
	void DeletComleteFlyMonsterAndFYZBPlayOneTimes();
}
