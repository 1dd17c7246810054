/*
 * Parses the downloaded stamina market table into a list of price and stamina pairs, skipping the
 * header row and blank lines.
 */
using System.Collections;

/// <summary>
/// 体力商城: 表格 MarketWaterData (制表符分隔, 第一行是表头), 列: 价格 体力
/// </summary>
public class MarketStaminaDataProvider
{
	public static IList GetMarketStaminalistDatas()
	{
		ArrayList list = new ArrayList();
		string[] lines = ServiceFactory.SharedFactory.GetDownLoadServer().Load("MarketWaterData", true).Split('\n');
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length == 0)
			{
				continue;
			}
			string[] s = lines[i].Trim().Split('\t');
			MarketStaminaData data = new MarketStaminaData();
			// A row with fewer than two columns or a non-numeric cell throws here, which aborts
			// the whole list.
			data.price = int.Parse(s[0]);
			data.value = int.Parse(s[1]);
			list.Add(data);
		}
		return list;
	}
}
