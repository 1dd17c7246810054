/// <summary>
/// 武器: 武器表里的起始等级, 分数加成; 玩家是否拥有, 是否在试用
/// </summary>
public class Weapon
{
	public int startlevel;
	//武器现在的等级 (还没有升级时就是起始等级)
	public int level;
	public float scoreMultiplier;
	public bool isOwned;
	public bool isTry;
}
