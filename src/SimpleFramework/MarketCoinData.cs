namespace SimpleFramework
{
	/// <summary>
	/// 金币商城的一档 (MarketCoinData 表)
	/// </summary>
	public class MarketCoinData
	{
		public string icon;
		//钻石价格
		public int price;
		//得到的金币
		public int value;
	}
}
