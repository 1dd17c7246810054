/*
 * Handles a buy click on a shop row. The row's name picks the tool, and the shop data gives its
 * price, cost type and stock limit, which is checked against the tool service's current count.
 * Coin purchases are settled here. Diamond purchases deduct the price, then post a success
 * notification carrying the tool index. The success and fail handlers act only when that index
 * matches their own row. After any purchase attempt within the limit, a tool count refresh is
 * posted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**购买道具的方法类*/
public class MarketToolBuy : MonoBehaviour
{
    void Start()
    {

        // Registers for both diamond purchase outcomes; each handler below drops notifications
        // whose tool index is not this row's.
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.IO_TOOL_DIAMOND_BUY_SUCCESS);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.IO_TOOL_DIAMOND_BUY_FAIL);
    }

    /**购买道具*/
    public void ToolBuy()
    {
        //知道购买了那个道具
        var t_toolID = transform.parent.name;
        // The id table must agree with the order of GetAllMarketToolData and with GetToolType,
        // because the index picks the data entry here and is later compared with the row name's
        // digits; e.g. "t002" gives index 2 and SCORE_MULTIPLIER_UP.
        int t_index = -1;
        TOOL_TYPE t_toolType = TOOL_TYPE.SHIELD;
        if (t_toolID == "t000") {
            t_index = 0;
            t_toolType = TOOL_TYPE.MYSTERIOUS_BOX;
        } else if (t_toolID == "t001") {
            t_index = 1;
            t_toolType = TOOL_TYPE.DIE_RUSH;
        } else if (t_toolID == "t002") {
            t_index = 2;
            t_toolType = TOOL_TYPE.SCORE_MULTIPLIER_UP;
        } else if (t_toolID == "t003") {
            t_index = 3;
            t_toolType = TOOL_TYPE.LIFE_RELAY;
        }
        IList<MarketToolData> t_marketInfor = MarketToolDataProvider.GetAllMarketToolData();
        MarketToolData t_toolData = t_marketInfor[t_index];
        string t_costType = t_toolData.costType;
        // The price is stored as a string and parsed here, so a non-numeric price throws
        // FormatException.
        int t_price = int.Parse(t_toolData.price);

        // 知道道具的位置
        Vector3 t_pos = transform.parent.position;
        //判断他是否已经购买了该道具
        int count = ServiceFactory.SharedFactory.GetToolService().GetToolCount(t_toolType);
        // At or above limitCount nothing is charged and only the limit message is shown.
        if (count < t_toolData.limitCount) {

            if (t_costType == "t008") {//说明是金币购买
                //判断当前金币是否够用
                int t_coinCount = ServiceFactory.SharedFactory.GetUserInfoService().GetCoinCount();
                if (t_coinCount >= t_price) {//说明金币够用
                    // 如果购买的是神秘宝箱
                    if (t_toolType == TOOL_TYPE.MYSTERIOUS_BOX) {
                        
                        //从中拿到购买的神秘宝箱的属性
                        MyseriousBox t_box = ServiceFactory.SharedFactory.GetToolService().BuyMyseriousBox();
                        // A box is not counted through AddToolCount; BuyMyseriousBox returns the
                        // box whose description fills the panel below.
                        UIAudioController.sharedUIAudio().toolUpgradeAudio.Play();//播放音频
                        
                        IDictionary<string, string> t_toolBuyFlurry = new Dictionary<string, string>();
                        t_toolBuyFlurry.Add("TOOL_FLURRY_AGENT_BUY_TOOL_ID", t_toolID);
                        FlurryAgent.logEvent("TOOL_FLURRY_AGENT_BUY_TOOL", t_toolBuyFlurry, false);
                        
                        //打点，记录神秘宝箱购买次数
                        ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_MYSTERIOUS_BUY, 1);
                        // The box result panel is child 0 of the great-grandparent, shown and
                        // labelled with the bought box's description.
                        transform.parent.parent.parent.GetChild(0).gameObject.SetActive(true);
                        transform.parent.parent.parent.GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text = t_box.desc;
						
						//播放神秘宝箱购买后的动画
                        GameObject t_jinbi = Instantiate(Resources.Load("particles/suijidaoju")) as GameObject;
						// The particle is parented to that panel at unit scale and origin; when
						// the fifth ancestor is named ToolPagePushMap_ok_really it is raised to y
						// 27.
						t_jinbi.transform.parent = transform.parent.parent.parent.GetChild(0);
						t_jinbi.transform.localScale = Vector3.one;
						t_jinbi.transform.localPosition = new Vector3(0, 0, 0);
						
                        //如果来自于总进界面
                        if (gameObject.transform.parent.parent.parent.parent.parent.gameObject.name == "ToolPagePushMap_ok_really") {
                            t_jinbi.transform.localPosition = new Vector3(0, 27, 0);
                        }
                    } else {
                        UIAudioController.sharedUIAudio().BuyToolAudio.Play();//播放音频
                        // The buy effect sits at x -185 with a y per tool: -227 by default
                        // (SCORE_MULTIPLIER_UP), -105 for DIE_RUSH, -340 for LIFE_RELAY. Its z is
                        // 750 on the PUSH_MAP_PAGE step and 0 otherwise, so DIE_RUSH bought on the
                        // push map ends at (-185, -105, 750).
                        GameObject t_BuyEffect = transform.parent.parent.GetChild(0).gameObject;
						int mark = 0;

                        //在推图界面购买时调整特效的深度
                        if (NavigationController.GetCurrentNavigationStatus().navigationStep == NavigationStep.PUSH_MAP_PAGE) {
							mark = 750;//代表在推图界面购买的道具
						}
                        t_BuyEffect.transform.localPosition = new Vector3(-185, -227, mark);

                        //针对不同的道具打不同的点
                        if (t_toolType == TOOL_TYPE.DIE_RUSH) {
                            ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_START_SPRINT_BUY, 1);//死亡后的疯狂日志打点
                            t_BuyEffect.transform.localPosition = new Vector3(-185, -105, mark);
                        } else if (t_toolType == TOOL_TYPE.LIFE_RELAY) {
                            ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_LIFE_JIELI_BUY, 1);//生命接力次数打点
                            t_BuyEffect.transform.localPosition = new Vector3(-185, -340, mark);
                        }
						t_BuyEffect.SetActive(true);
						// The effect is shown now and hidden by WaitForGouMaiDaoJu half a second
						// later.
						StartCoroutine(WaitForGouMaiDaoJu(t_BuyEffect));
                        //给他该道具加上1，每天数量都可以叠加上去
                        ServiceFactory.SharedFactory.GetToolService().AddToolCount(t_toolType, 1);
                        IDictionary<string, string> t_toolBuyFlurry = new Dictionary<string, string>();
                        t_toolBuyFlurry.Add("TOOL_FLURRY_AGENT_BUY_TOOL_ID", t_toolID);
                        FlurryAgent.logEvent("TOOL_FLURRY_AGENT_BUY_TOOL", t_toolBuyFlurry, false);
                    }
                    //给他该后该金币减去
                    ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-t_price);
                    //针对金币购买打点
                    ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_USE_CION, 1);
                    // Coins are deducted for both the box and the other tools, but only once the
                    // balance check has passed; the coin display is then told to refresh.
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_COIN_COUNT);
                } else {
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_COIN_SHORTAGE);
                }
            }
            //说明是钻石支付
            if (t_costType == "t009") {
                //拿到钻石的数量
                int t_diamondCount = ServiceFactory.SharedFactory.GetUserInfoService().GetDiamondCount();
                if (t_diamondCount >= t_price) {

                    //说明货币充足
                    //投递通知给service，给service传递点击的什么东西

                    Hashtable t_hash = new Hashtable();
                    // The price is taken here; the tool id is sent and the success or fail reply
                    // comes back as notifications, handled below.
                    ServiceFactory.SharedFactory.GetUserInfoService().AddLocalDiamondCount(-t_price);
                    // The integer index, not the "t00x" id, goes under TOOL_ID, since the handlers
                    // compare it with the digits of their row name.
                    t_hash.Add(NotificationConstant.TOOL_ID, t_index);
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.IO_TOOL_DIAMOND_BUY_SUCCESS, t_hash);
                } else {
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_DIAMOND_SHORTAGE);
                }
            }
            //说明是人民币支付

            if (t_costType == "t010") {
                // For cost type "t010" the item is granted directly: a box opens the result panel,
                // and any other tool gets one added, followed by the success popup.
                if (t_toolType == TOOL_TYPE.MYSTERIOUS_BOX) {
                    transform.parent.parent.parent.GetChild(0).gameObject.SetActive(true);
                } else {
                    ServiceFactory.SharedFactory.GetToolService().AddToolCount(t_toolType, 1);
                }
                ConmonPop.passShowSimpleMessage(this, t_pos, "购买成功", false);

            }


            // Posted for every cost type, including when a coin or diamond balance was short.
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_TOOL_COUNT);
        } else {

            ConmonPop.passShowSimpleMessage(this, t_pos, "物品数量已达上限", false);
        }



    }

    /**钻石购买道具成功的方法*/
    public void ToolDiamondBuySuccess(Notification buyInfomation) {
        // The value is read back through ToString and int.Parse, so it works whether the hash
        // holds an int or its numeric string.
        int t_toolID = int.Parse(buyInfomation.data[NotificationConstant.TOOL_ID].ToString());
        // Dropping the first character of the row name gives its index, e.g. "t002" becomes 2;
        // notifications for other rows return here.
        int t_selfToolID = int.Parse(transform.parent.name.Substring(1));
        if (t_selfToolID != t_toolID) {
            return;
        }

        // The diamonds were already deducted in ToolBuy, so this only grants the item and records
        // the diamond KPI.
        if (GetToolType(t_selfToolID) == TOOL_TYPE.MYSTERIOUS_BOX) {
            transform.parent.parent.parent.GetChild(0).gameObject.SetActive(true);
        } else {
            ServiceFactory.SharedFactory.GetToolService().AddToolCount(GetToolType(t_selfToolID), 1);
        }
        //对钻石购买进行打点
        ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_DIAMONDS_USE, 1);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_TOOL_COUNT);

        ConmonPop.passShowSimpleMessage(this, transform.parent.position, "购买成功", false);
    }

    /**钻石购买道具失败的方法*/
    public void ToolDiamondBuyFail(Notification buyInfomation) {
        int t_toolID = int.Parse(buyInfomation.data[NotificationConstant.TOOL_ID].ToString());

        // Same row filter as the success handler.
        int t_selfToolID = int.Parse(transform.parent.name.Substring(1));
        if (t_selfToolID != t_toolID) {
            return;
        }
        // The failure is shown through the general popup notification, with its message under
        // GENERAL_MESSAGE_KEY.
        Hashtable t_hash = new Hashtable();
        t_hash.Add(ConmonPop.GENERAL_MESSAGE_KEY, "支付未成功，网络连接失败，请检查网络");
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_GENERAL_POP, t_hash);
    }


    /// <summary>
    /// Mirrors the id table in ToolBuy; any index outside 0–3 yields SHIELD.
    /// </summary>
    private TOOL_TYPE GetToolType(int index) {
        TOOL_TYPE t_toolType = TOOL_TYPE.SHIELD;
        if (index == 0) {
            index = 0;
            t_toolType = TOOL_TYPE.MYSTERIOUS_BOX;
        } else if (index == 1) {
            index = 1;
            t_toolType = TOOL_TYPE.DIE_RUSH;
        } else if (index == 2) {
            index = 2;
            t_toolType = TOOL_TYPE.SCORE_MULTIPLIER_UP;
        } else if (index == 3) {
            index = 3;
            t_toolType = TOOL_TYPE.LIFE_RELAY;
        }
        return t_toolType;
    }
	/// <summary>
	/// Hides the given effect 0.5 seconds after it was shown.
	/// </summary>
	IEnumerator WaitForGouMaiDaoJu(GameObject go){
		yield return new WaitForSeconds(0.5f);
		go.SetActive(false);
	}

}
