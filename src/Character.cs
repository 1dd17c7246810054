/// <summary>
/// 角色: 编号, 角色表里的基础分数加成, 熊猫礼包买下的特权 (无限体力, 免费金币免广告, 复活免广告)
/// </summary>
public class Character
{
	public int characterId;
	public float scoreMultiplier;
	public bool isInfinitePower;
	public bool IsINNoADsInFreecoin;
	public bool IsINNoADsRebirth;
}
