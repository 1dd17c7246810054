using System.Collections.Generic;

/// <summary>
/// 特惠礼包: 商店商品ID, 现价, 折扣 (几折), 买到的奖励
/// </summary>
public class JinxMarketSaleData
{
	public string SaleID;
	public string realmoneytype;
	public string price;
	public string Zhekou;
	public List<JinxReward> SaleRewardlist;
}
