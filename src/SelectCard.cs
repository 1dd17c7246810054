/// <summary>
/// 进化时选作材料的卡牌
/// </summary>
public class SelectCard
{
	public int topStar;
	public int level;
}
