/// <summary>
/// 游戏表数据
/// </summary>
public interface JinxGameDataService
{
	/// <summary>
	/// 当前语言的文字; 表里没有的 key 返回 key 本身
	/// </summary>
	string GetLanguage(string key);
}
