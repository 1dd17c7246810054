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
	/// 分数加成: 当前角色, 当前武器, 穿着的服装 (0.1 = +10%)
	/// </summary>
	float GetCharacterBasicScoreMultiplier();
	float GetWeaponBasicScoreMultiplier();
	float GetEquipmentBasicScoreMultiplier();
	/// <summary>
	/// 双倍奖励结束时间 (服务器时间 Ticks, 0 = 没有得到过)
	/// </summary>
	long GetDoubleRewardGOTTime();
	void SetDoubleRewardGOTTime(long ticks);
	bool isEndDoubleReward();
	/// <summary>
	/// 蓝马尾 (爱心宝箱) 概率 0-100: 每开一次宝箱涨一些
	/// </summary>
	int GetLanMaWeiGaiLv();
	void addLanMaWeiGetTimes();
	/// <summary>
	/// 现在推荐试穿的服装 (JinxTryClothData.TryEQUIPID); 没有时按登录天数排序挑一个还没推过的, 都推过了返回 null
	/// </summary>
	string GetNowPushClothID();
	void SetNowPushClothID(string tryId);
	/// <summary>
	/// 熊猫礼包的购买/领取状态, key 见 JinxRoleServiceImpl
	/// </summary>
	bool GetPandaItemState(string key);
	void SetPandaItemState(string key, bool state);
	/// <summary>
	/// 试穿/试用结束时间 (服务器时间 Ticks), 按物品编号记
	/// </summary>
	long GetTryClothTime(string goodsId);
	void SetTryClothTime(string goodsId, long ticks);
	bool isEndTryClothTime(string goodsId);
	/// <summary>
	/// 试用结束那天到今天隔了几天
	/// </summary>
	int isTryTimeAfterDays(string goodsId);
	void SetTryClothIsPush(string tryId, bool isPush);
	void SetTryedID(string tryId, bool isTryed);
	/// <summary>
	/// 鱼人宝箱抽奖次数, 连续小奖次数
	/// </summary>
	int GetYuRenChoujiangCount();
	void SettYuRenChoujiangCount(int count);
	int GetYuRenLianXuXiaoJiang();
	void SetYuRenLianXuXiaoJiangCount(int count);
	/// <summary>
	/// 卡在某一关的次数清零 (领了免费金币之后)
	/// </summary>
	void RestATMaxTravlPlayTimes(int travel);
	/// <summary>
	/// 鱼人兑换礼包是否已兑换
	/// </summary>
	void SetOwnMarketDuiHuanInfoInPrefs(string duiHuanId, bool isOwn, bool needSave);
	bool GetOwnMarketDuiHuanInfoInPrefs(string duiHuanId);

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

	/// <summary>
	/// 奖励的模型 (武器 Weapon/, 服装 Equipment/, 发型 Hair/), 其他奖励没有模型时为空
	/// </summary>
	string GetModelNameByReward(string rewardType);
	/// <summary>
	/// 武器/服装/发型奖励是否已拥有
	/// </summary>
	bool GetRewardIsOwn(string rewardType);
	/// <summary>
	/// 护士盒概率提升的活动时间内 (GameGateSettings 的 NurseGailvUpStart/End)
	/// </summary>
	bool getIsGailvUp();

	/// <summary>
	/// 局内巨怪/飞怪和飞檐走壁教程的对话可显示跳过按钮 (教程走完过一次之后)
	/// </summary>
	bool CanShowHugeGuideSkipBth();
	void SetCanShowHugeGuideSkipBth(bool canShow);
	bool CanShowFMFYZBGuideSkipBth();
	void SetCanShowFMFYZBGuideSkipBth(bool canShow);
}
