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
