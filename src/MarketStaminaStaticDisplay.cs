/*
 * Fills the stamina shop rows already placed under this object at start. Entry i of the stamina
 * data list goes into child i: its price into the label at child 0/child 0, and its amount into
 * child 0/child 1. The object therefore needs at least as many children as list entries.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MarketStaminaStaticDisplay : MonoBehaviour {

	void Start () {

	    IList marketDatas = MarketStaminaDataProvider.GetMarketStaminalistDatas();

 
		
		for (int i = 0; i < marketDatas.Count; i++) {
            MarketStaminaData t_marketInfor = marketDatas[i] as MarketStaminaData;
			
			//这是那个盒子，从中获取他的属性
			GameObject t_singleInfor = transform.GetChild(i).gameObject;
			//取出价格信息
			GameObject t_priceCount = t_singleInfor.transform.GetChild(0).GetChild(0).gameObject;
			//获取体力数量
			GameObject t_tiliCount = t_singleInfor.transform.GetChild(0).GetChild(1).gameObject;
			
			var t_priceLbl = t_priceCount.GetComponent<UILabel>();
			t_priceLbl.text = t_marketInfor.price.ToString();

			var t_tiliLbl = t_tiliCount.GetComponent<UILabel>();
			t_tiliLbl.text = "" + t_marketInfor.value;
		}
	}
}
