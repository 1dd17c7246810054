/*
 * Fills this panel at startup with a new MarketCoin prefab for each provider entry, copying that
 * entry's icon name, price and value into the prefab's sprite and two labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleFramework;

/// <summary>
/// 市场货币动态显示
/// </summary>
public class MarketCoinDisplay : MonoBehaviour 
{

	void Start () 
    {
        // Builds one new MarketCoin item per offer, under this panel in the order instantiated.
        IList list = MarketCoinDataProvider.GetMarketCoinlistDatas();
        for (int i = 0; i < list.Count; i++ )
        {
            MarketCoinData data = list[i] as MarketCoinData;
            GameObject item = GameObject.Instantiate(Resources.Load("UI/MarketCoin")) as GameObject;
            // Assigning parent keeps the world transform and changes the local scale, so the next
            // line resets it to one.
            item.transform.parent = transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            // The prefab must have children named CoinIcon, CoinPrice and CoinValue.
            GameObject icon = item.transform.Find("CoinIcon").gameObject;
            GameObject price = item.transform.Find("CoinPrice").gameObject;
            GameObject value = item.transform.Find("CoinValue").gameObject;
            UISprite iconSprite = icon.GetComponent<UISprite>();
            iconSprite.spriteName = data.icon;
            UILabel priceLabel = price.GetComponent<UILabel>();
            priceLabel.text = data.price.ToString();
            UILabel valueLabel = value.GetComponent<UILabel>();
            valueLabel.text = "" + data.value;
        }
	}
}
