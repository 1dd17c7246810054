/*
 * Fills a ranking grid at start. For each entry from RanklistDataProvider, a Rank prefab is
 * instantiated, and its Name and Score labels and Icon sprite are found by child name and filled
 * from that entry. The row is then parented under this grid at unit scale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RanklistDisplay : MonoBehaviour
{
	
	void Start ()
	{
	    IList t_infors = RanklistDataProvider.GetRanklistDatas();

        
		//从数组中一一取出数据
		for (int i = 0; i < t_infors.Count; i++) {
			//排行榜的信息
            RanklistData t_ranklistInfor = t_infors[i] as RanklistData;

			//从预制生成图标
			GameObject t_rank = (GameObject)Instantiate(Resources.Load("Rank"));
			//得到姓名、头像、积分
			GameObject t_rankName = t_rank.transform.Find("Name").gameObject;
			GameObject t_rankIcon = t_rank.transform.Find("Icon").gameObject;
			GameObject t_rankScore = t_rank.transform.Find("Score").gameObject;
			//获取标签控件
			UILabel t_nameLbl = t_rankName.GetComponent<UILabel>();
			t_nameLbl.text = t_ranklistInfor.name;
			
			
			//获取头像控价
			UISprite t_iconSpr = t_rankIcon.GetComponent<UISprite>();
			t_iconSpr.spriteName =  t_ranklistInfor.icon;

			//获取积分控件
			UILabel t_scoreLbl = t_rankScore.GetComponent<UILabel>();
			t_scoreLbl.text = t_ranklistInfor.score;

            t_rank.transform.parent = transform;

			t_rank.transform.localScale = new Vector3(1, 1, 1);

            // The grid is flagged for repositioning on every pass; NGUI performs the layout on its
            // next update.
            UIGrid t_grid = gameObject.GetComponent<UIGrid>();
            t_grid.repositionNow = true;
		}
	}
}
