/*
 * Writes provider entries into child items already placed under this panel, pairing entry i with
 * child i.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleFramework;

/// <summary>
/// 市场货币静态显示
/// </summary>
public class MarketCoinStaticDisplay : MonoBehaviour 
{

	void Start () 
    {
        IList list = MarketCoinDataProvider.GetMarketCoinlistDatas();
        for (int i = 0; i < list.Count; i++ )
        {
            MarketCoinData data = list[i] as MarketCoinData;
            // The panel needs at least as many children as there are entries, or GetChild throws.
            GameObject item = transform.GetChild(i).gameObject;
            // Each item's first child holds the price label first and the value label second.
            GameObject price = item.transform.GetChild(0).GetChild(0).gameObject;
            GameObject value = item.transform.GetChild(0).GetChild(1).gameObject;
            UILabel priceLabel = price.GetComponent<UILabel>();
            priceLabel.text = data.price.ToString();
            UILabel valueLabel = value.GetComponent<UILabel>();
            valueLabel.text = "" + data.value;
        }
	}
}
