/// <summary>
/// 游戏表数据
/// </summary>
public interface JinxGameDataService
{
	/// <summary>
	/// 当前语言的文字; 表里没有的 key 返回 key 本身
	/// </summary>
	string GetLanguage(string key);
	/// <summary>
	/// 可选的语言 (设置里的语言列表)
	/// </summary>
	System.Collections.Generic.List<GameLogic.LanguageData> GetLanguageDataList();
	/// <summary>
	/// 手感档位的灵敏度 (iOS 与 Android 各一个值)
	/// </summary>
	float GetLingMinduFromShouganLevel(ShouGanLevel level);
	/// <summary>
	/// 签到表: 第几天 → 那天的奖励
	/// </summary>
	System.Collections.Generic.IDictionary<int, JinxSignInData> GetJinxSignInDataList();
	/// <summary>
	/// 物品信息; 表里没有时 null
	/// </summary>
	GoodsInfo GetGoodsInfo(string goodsId);
	/// <summary>
	/// 鱼人兑换礼包 (isOwn 是玩家是否已兑换)
	/// </summary>
	System.Collections.Generic.IList<JinxMarketDuiHuanData> GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType rewardType);
	JinxMarketDuiHuanData GetNeedMarketDuiHuanData(string duiHuanId);
	JinxYuRenSaleData GetYuRenDataFromListByID(string saleId);
	JinxMarketSaleData FindMarketsaleByID(string saleId);
	/// <summary>
	/// 试穿服装; 表里没有时 null
	/// </summary>
	JinxTryClothData FindTryClothDataFromTryID(string tryId);
	System.Collections.Generic.List<JinxTryClothData> GetAllTryClothData();
	/// <summary>
	/// 宝箱里开出的奖励; 表里没有的宝箱返回 null
	/// </summary>
	System.Collections.Generic.List<JinxReward> GetChestRewardList(string chestId);

	/// <summary>
	/// 挑战关卡的奖励数据 (关卡号超出范围时取最近的一关)
	/// </summary>
	JinxLevelModeRewardData GetJinxCurLevelRewardData(int levelIndex);
	/// <summary>
	/// 一个行程的挑战关卡: 大奖一关 + 小奖若干关
	/// </summary>
	JinxLevelModeTravelRewardDataList GetLevelModeTravelRewardDataList(int travel);
	/// <summary>
	/// 挑战关卡数
	/// </summary>
	int GetLevelModeCount();
}
