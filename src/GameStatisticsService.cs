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
	/// <summary>
	/// 挑战 (爬塔) 模式: 当前挑战的关卡 (已解锁的最后一关)
	/// </summary>
	int GetcurDarkModeLevel();
	int GetLevelModeMaxLevel();
	/// <summary>
	/// 下一局是挑战模式, 挑战第几关
	/// </summary>
	void SetisPaTaMode(bool isPaTaMode);
	void SetPaTaModeIndex(int levelIndex);
	/// <summary>
	/// 已解锁 (可挑战) 的最后一关, 看广告可跳到下一关
	/// </summary>
	int GetPaTaModeUnlcokIndex();
	void SetPaTaModeUnlockIndex(int levelIndex);
	/// <summary>
	/// 关卡的行程已到 (最大行程 >= 关卡的解锁行程)
	/// </summary>
	bool GetPaTaModeLevelTraveliSUnlock(int levelIndex);
	/// <summary>
	/// 关卡状态: 已过未领奖, 已领奖, 当前, 未来
	/// </summary>
	TiaoZhanZhuangTai GetTiaoZhanZhuangTai(int levelIndex);
	void SetPataModeRewardisGet(int levelIndex);
	/// <summary>
	/// 当前关卡可看广告跳关 (后面还有关卡)
	/// </summary>
	bool CanWatchADUnlockDarkLevel(int levelIndex);
}
