/// <summary>
/// 物品信息: 物品编号 (奖励类型) 和它的图标
/// </summary>
public class GoodsInfo
{
	public string goodsId;
	public string icon;
}
