/// <summary>
/// 挑战关卡的状态
/// </summary>
public enum TiaoZhanZhuangTai
{
	//当前可挑战
	NOW,
	//已通过, 奖励未领
	COMPLETED,
	//未来的关卡
	FEATURE,
	//已通过, 奖励已领
	PASS
}
