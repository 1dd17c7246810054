using System;

/// <summary>
/// 奖励: 类型 + 数量
/// 
/// 类型: "q000" 金币, "q001" 钻石, "yurenbi" 鱼人币, 其他道具按前缀 (e 服装, h 发型, w 武器...)
/// </summary>
[Serializable]
public class JinxReward
{
	public string rewardType = string.Empty;
	public int rewardCount;
}
