using UnityEngine;
using LitJson;

/// <summary>
/// 旧版奖励: 金币 (t008), 钻石 (t009) 交给 JinxRewardService 发放, 其他类型也原样交给它
/// 奖励的名字和图标在 Resources/RewardData.json
/// </summary>
public class RewardService
{
	public const string COIN = "t008";
	public const string DIAMOND = "t009";

	private static JsonData rewardData;

	public void CollectReward(string rewardType, int count)
	{
		string jinxType = rewardType;
		if (rewardType == COIN)
		{
			jinxType = JinxRewardServiceImpl.COIN;
		}
		else if (rewardType == DIAMOND)
		{
			jinxType = JinxRewardServiceImpl.DIAMOND;
		}
		JinxServiceFactory.SharedJinxServiceFactory().GetJinxRewardService().CollectRewardPure(jinxType, count);
	}

	//[0] 名字, [1] 图标 (isBig 时大图标)
	public static string[] GetRewardSprite(string rewardType, bool isBig)
	{
		if (rewardData == null)
		{
			rewardData = JsonMapper.ToObject(Resources.Load<TextAsset>("RewardData").text);
		}
		JsonData reward = rewardData[rewardType];
		return new string[] { (string)reward["name"], (string)reward[isBig ? "bigSprite" : "sprite"] };
	}

	//卡牌 (c), 尾巴 (b), 宠物 (p) 奖励的模型
	public static GameObject GetRewardGameObject(string rewardType)
	{
		return Object.Instantiate(Resources.Load("UI/Reward/" + rewardType)) as GameObject;
	}
}
