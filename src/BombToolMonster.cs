/// <summary>
/// 炸弹怪物: 路段重新铺出时 (BombPathAware) 回到初始状态
/// </summary>
public class BombToolMonster : Monster
{
	public void Reset()
	{
		ResetMonster();
	}
}
