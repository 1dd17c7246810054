/*
 * Parses GameData once when constructed and keeps its cards and pets arrays. Each lookup picks a
 * row by 1-based star or quality. Multipliers are read as doubles and narrowed to float.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 数值表 Resources/GameData.json: 每个星级的卡牌一行 (cards), 每个品质的宠物一行 (pets)
/// 倍率 = 1 级的倍率 + 每级加成 x (等级 - 1); 花费 = 基础花费 + 每级花费 x 等级
/// </summary>
public class GameDataService : IGameDataService
{
	private JsonData cards;
	private JsonData pets;

	public GameDataService()
	{
		JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>("GameData").text);
		cards = data["cards"];
		pets = data["pets"];
	}

	//星级从 1 开始
	private JsonData Card(int star)
	{
		// Star 1 reads row 0, and star 3 reads row 2.
		return cards[star - 1];
	}

	//品质从 1 开始
	private JsonData PetRow(int quality)
	{
		return pets[quality - 1];
	}

	public int GetTopLevelForStar(int star)
	{
		return (int)Card(star)["topLevel"];
	}

	public float GetCardScoreMultiplier(int star, int level, int characterId)
	{
		JsonData card = Card(star);
		// With score 1.0, scorePerLevel 0.1 and level 5, the result is 1.0 + 0.1 × 4 = 1.4;
		// characterId plays no part.
		return (float)((double)card["score"] + (double)card["scorePerLevel"] * (level - 1));
	}

	public int GetCostOfFeedCard(int star, int level)
	{
		JsonData card = Card(star);
		// Cost grows with level, not level - 1: with feedCost 100, feedCostPerLevel 50 and level
		// 2, the cost is 200.
		return (int)card["feedCost"] + (int)card["feedCostPerLevel"] * level;
	}

	public float GetPetScoreMultiplier(int quality, int level)
	{
		JsonData pet = PetRow(quality);
		return (float)((double)pet["score"] + (double)pet["scorePerLevel"] * (level - 1));
	}

	public int GetPetTopLevelForQuality(int quality)
	{
		return (int)PetRow(quality)["topLevel"];
	}

	public int GetCostOfUpgradePet(int quality, int level)
	{
		JsonData pet = PetRow(quality);
		return (int)pet["upgradeCost"] + (int)pet["upgradeCostPerLevel"] * level;
	}

	public string GetCostTypeOfUpgradePet(int quality, int level)
	{
		// The cost type depends only on quality; level is not read.
		return (string)PetRow(quality)["upgradeCostType"];
	}
}
