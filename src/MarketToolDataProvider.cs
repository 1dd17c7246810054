using System.Collections.Generic;

/// <summary>
/// 道具商城: 表格 ToolDataList (制表符分隔, 第一行是表头)
/// 列: id 名字 描述 图标 价格 货币 上限
/// </summary>
public class MarketToolDataProvider
{
	public static IList<MarketToolData> GetAllMarketToolData()
	{
		IList<MarketToolData> list = new List<MarketToolData>();
		string[] lines = ServiceFactory.SharedFactory.GetDownLoadServer().Load("ToolDataList", true).Split('\n');
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length == 0)
			{
				continue;
			}
			string[] s = lines[i].Trim().Split('\t');
			MarketToolData data = new MarketToolData();
			data.id = s[0];
			data.name = s[1];
			data.desc = s[2];
			data.icon = s[3];
			data.price = s[4];
			data.costType = s[5];
			data.limitCount = int.Parse(s[6]);
			list.Add(data);
		}
		return list;
	}
}
