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
}
