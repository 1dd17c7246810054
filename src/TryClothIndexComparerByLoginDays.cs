/*
 * Orders try-cloth entries by pushing one item id to the end, picked by total login days modulo
 * three.
 */
using System.Collections;
using System.Collections.Generic;

public class TryClothIndexComparerByLoginDays : IComparer<JinxTryClothData>
{
	public TryClothIndexComparerByLoginDays()
	{
	}
		
	public int Compare(JinxTryClothData x, JinxTryClothData y)
	{
		int loginDays = JinxServiceFactory.SharedJinxServiceFactory ().GetGameStatisticsService().GetLogInTotalDays();
		// Example: 8 login days leaves remainder 2, so e10 sorts last; remainder 1 leaves every
		// pair equal.
		if (loginDays % 3 == 2)
		{
			if (y.TryEQUIPID == "e10") return -1;
			if (x.TryEQUIPID == "e10") return 1;
		}
		if (loginDays % 3 == 0)
		{
			if (y.TryEQUIPID == "e16") return -1;
			if (x.TryEQUIPID == "e16") return 1;
		}
		// The day's id sorts after the others; any other pair is equal.
		return 0;
	}
}
