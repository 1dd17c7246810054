/// <summary>
/// 数值表: 卡牌和宠物的等级上限, 分数倍率, 花费
/// </summary>
public interface IGameDataService
{
	//这个星级的卡牌最高等级
	int GetTopLevelForStar(int star);
	//卡牌的分数倍率
	float GetCardScoreMultiplier(int star, int level, int characterId);
	//把这张卡喂掉 (作材料) 的花费
	int GetCostOfFeedCard(int star, int level);
	//宠物的分数倍率
	float GetPetScoreMultiplier(int quality, int level);
	//这个品质的宠物最高等级
	int GetPetTopLevelForQuality(int quality);
	//宠物从 level 升一级的花费
	int GetCostOfUpgradePet(int quality, int level);
	//宠物升级花的货币 ("t008" 金币, "t009" 钻石)
	string GetCostTypeOfUpgradePet(int quality, int level);
}
