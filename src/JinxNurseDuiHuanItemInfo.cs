/// <summary>
/// 护士换药: 四种药各要几个, 换得的奖励
/// </summary>
public class JinxNurseDuiHuanItemInfo
{
	public int NeedLanYao;
	public int NeedHongYao;
	public int NeedLanHongYao;
	public int NeedJinYao;
	public JinxReward NurseDuiHuanReward;
}
