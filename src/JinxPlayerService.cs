/// <summary>
/// 玩家: 当前使用的角色
/// </summary>
public interface JinxPlayerService
{
	int GetDefaultCharacterID();
}
