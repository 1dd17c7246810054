/// <summary>
/// 游戏中的道具
/// </summary>
public class ToolInGame
{
}
