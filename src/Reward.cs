using System;

/// <summary>
/// 礼包里的一项奖励 (类型 + 数量)
/// </summary>
[Serializable]
public class Reward
{
	public string rewardType = string.Empty;
	public int rewardCount;
}
