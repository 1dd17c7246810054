/// <summary>
/// 体力 (水滴) 商城的一档 (MarketWaterData 表)
/// </summary>
public class MarketStaminaData
{
	//钻石价格
	public int price;
	//得到的体力
	public int value;
}
