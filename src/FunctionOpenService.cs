/// <summary>
/// 功能开放: 功能按行程解锁; 下一局要预加载的关卡 (引导关)
/// </summary>
public interface FunctionOpenService
{
	/// <summary>
	/// 功能是否已开放 (最大行程到了表里的解锁行程)
	/// </summary>
	bool GetFunctionIsOpen(string functionID);
	/// <summary>
	/// 加入下一局预加载的关卡, needSave 时马上存盘
	/// </summary>
	void AddPreloadLevel(string levelName, bool needSave);
	void RemovePreloadLevel(string levelName);
}
