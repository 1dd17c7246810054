/// <summary>
/// 检查点的随机 buff: 攻击, 血量, 鱼人币, 金币 (钱袋), 能量, 分数加成, 分数
/// </summary>
public enum SuijiBuff
{
	ATK,
	Blood,
	YRCoin,
	Coin,
	Energy,
	FenshuJiaCheng,
	Score
}
