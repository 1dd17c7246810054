/// <summary>
/// 道具商城的一行 (ToolDataList 表)
/// </summary>
public class MarketToolData
{
	//"t000".."t003"
	public string id;
	public string name;
	public string desc;
	public string icon;
	public string price;
	//"t008" 金币, "t009" 钻石, "t010" 人民币
	public string costType;
	//最多持有的数量
	public int limitCount;
}
