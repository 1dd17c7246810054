using UnityEngine;

/// <summary>
/// 发放奖励: 按类型记到保管它的服务
/// 
/// "q000" 金币, "q001" 钻石, "yurenbi" 鱼人币 → 用户信息服务
/// 道具按前缀 (e 服装, h 发型, w 武器...) 由保管它们的服务接收, 那些服务加进工厂时在这里加上
/// </summary>
public class JinxRewardServiceImpl : JinxRewardService
{
	public const string COIN = "q000";
	public const string DIAMOND = "q001";
	public const string YUREN_COIN = "yurenbi";

	private JinxUserInfoService UserInfo
	{
		get { return JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService(); }
	}

	public bool CollectRewardPure(string rewardType, int count)
	{
		switch (rewardType)
		{
		case COIN:
			UserInfo.AddCoinCount(count);
			return true;
		case DIAMOND:
			UserInfo.AddDiamondCount(count);
			return true;
		case YUREN_COIN:
			UserInfo.AddYuRenCoinCount(count, true);
			return true;
		default:
			Debug.LogWarning("JinxRewardService: no service keeps reward " + rewardType + " x" + count);
			return false;
		}
	}
}
