/*
 * Builds the tool shop list at start. Each market tool entry becomes a UI/MarketTool prefab row
 * with its icon, price, name and description filled from fixed child positions. The row is named
 * by its entry id and parented under this grid. Each pass also shows or hides the mysterious box
 * panel, the parent's first child, depending on whether the tool service returns an active box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/*商城的信息展示类*/
public class MarketToolDisplay : MonoBehaviour
{

    // 道具的列表实例化
    void Start()
    {
        IList<MarketToolData> t_marketInfoList = MarketToolDataProvider.GetAllMarketToolData();
        for (int i = 0; i < t_marketInfoList.Count; i++)
        {
            //拿到这个市场信息
            MarketToolData t_marketInfo = t_marketInfoList[i];
            //实例化每一个表格,相当于装信息的盒子
            GameObject t_singleListInfo = (GameObject)Instantiate(Resources.Load("UI/MarketTool"));
            
            
            //判断你有没有神秘宝箱
            MyseriousBox t_box = ServiceFactory.SharedFactory.GetToolService().GetActiveMyseriousBox();

            if (t_box == null) {
                transform.parent.GetChild(0).gameObject.SetActive(false);
            } else {
                transform.parent.GetChild(0).gameObject.SetActive(true);
                transform.parent.GetChild(0).GetChild(0).GetComponent<UILabel>().text = t_box.desc;
            }
            
            
            

            GameObject t_spriteIcon = t_singleListInfo.transform.GetChild(0).gameObject;//图片
            t_spriteIcon.GetComponent<UISprite>().spriteName = t_marketInfo.icon;

            GameObject t_isSaleFlag = t_singleListInfo.transform.GetChild(1).gameObject;//是否有折扣的小标线
            // Only entry "t000" hides the sale marker at child 1; other rows keep the prefab's
            // state.
            if (t_marketInfo.id == "t000") {
                t_isSaleFlag.SetActive(false);
            }

            GameObject t_priceCount = t_singleListInfo.transform.GetChild(2).GetChild(0).gameObject;//价格
            t_priceCount.GetComponent<UILabel>().text = "" + t_marketInfo.price;

            GameObject t_toolName = t_singleListInfo.transform.GetChild(3).gameObject;//名字
            t_toolName.GetComponent<UILabel>().text = t_marketInfo.name;

            GameObject t_toolInfo = t_singleListInfo.transform.GetChild(4).gameObject;//介绍
            t_toolInfo.GetComponent<UILabel>().text = t_marketInfo.desc;

            // The row name becomes the data id, such as "t001", which is the form MarketToolBuy's
            // parent-name lookup matches.
            t_singleListInfo.name = t_marketInfo.id;//给他一个名字
            t_singleListInfo.transform.parent = transform;
            t_singleListInfo.transform.localScale = new Vector3(1, 1, 1);


            //购买的方式有两种，一种是钻石购买，一种是金币购买

            string t_costType = t_marketInfo.costType;
            UIButton t_buyBtn = t_singleListInfo.transform.GetChild(2).gameObject.GetComponent<UIButton>();


            UIGrid t_grid = gameObject.GetComponent<UIGrid>();
            // Reposition and the 55-unit upward shift run on every pass, so the final offset grows
            // with the entry count; four entries raise the list by 220.
            t_grid.repositionNow = true;
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 55, transform.localPosition.z);//将他自己移动到最下面

        }
    }
}
