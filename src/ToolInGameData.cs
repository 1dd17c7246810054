/// <summary>
/// 游戏中道具的数据
/// </summary>
public class ToolInGameData
{
}
