/*
 * Supplies a hard-coded ranking list of nine entries, each built from three strings and returned
 * in a new ArrayList on every call. Scores run in non-increasing order, the last five entries are
 * identical, and every entry has "psu" as its second argument.
 */
using UnityEngine;
using System.Collections;
public class RanklistDataProvider : MonoBehaviour {
	
	public static ArrayList GetRanklistDatas()
	{
		RanklistData t_ranklistInfor1 = new RanklistData("小明","psu","11231");
		RanklistData t_ranklistInfor2 = new RanklistData("小红","psu","9731");
		RanklistData t_ranklistInfor3 = new RanklistData("小刚","psu","6235");
		RanklistData t_ranklistInfor4 = new RanklistData("小李","psu","5477");
		RanklistData t_ranklistInfor5 = new RanklistData("小王","psu","2841");
		RanklistData t_ranklistInfor6 = new RanklistData("小王","psu","2841");

        RanklistData t_ranklistInfor7 = new RanklistData("小王", "psu", "2841");

        RanklistData t_ranklistInfor8 = new RanklistData("小王", "psu", "2841");
        RanklistData t_ranklistInfor9 = new RanklistData("小王", "psu", "2841");
		return new ArrayList(){ t_ranklistInfor1,t_ranklistInfor2,t_ranklistInfor3,t_ranklistInfor4,t_ranklistInfor5,t_ranklistInfor6,
        t_ranklistInfor7,t_ranklistInfor8,t_ranklistInfor9};
	}
}
