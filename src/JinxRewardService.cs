/// <summary>
/// 发放奖励
/// </summary>
public interface JinxRewardService
{
	/// <summary>
	/// 按奖励类型把 count 个记到保管它的服务; 没有服务认这个类型时返回 false
	/// </summary>
	bool CollectRewardPure(string rewardType, int count);
}
