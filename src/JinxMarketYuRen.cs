/*
 * Runs a tabbed market panel with four tabs: Sale, Duihuan, Chest and Tips. Every Show method goes
 * through RefreshYuRenSaleFootPage, which recolors and repositions the tabs, toggles their
 * content, resets the daily free-chest count, and updates the event banner. Opening a chest spends
 * either a free count or 600 coins, then rolls a chest id. The roll uses weighted bands on a
 * 1–1000 scale whose widths grow with a stored streak counter, and the id is posted in a
 * notification that shows the chest page. Closing the panel or jumping to the event screen
 * destroys this object and sets the background music volume to 0.4.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// The coin count, free-chest count, draw count and streak counter all live in services, so this
/// component keeps no counts of its own between openings.
/// </summary>
public class JinxMarketYuRen : MonoBehaviour
{
    [SerializeField]
    private UILabel LabYuRenBi;
    //宝箱价格Lab
    [SerializeField]
    private UILabel LabYuRenChestPrice;
    //宝箱免费Lab
    [SerializeField]
    private UILabel LabYuRenChestFree;
    //页签
    [SerializeField]
    private GameObject YeqianChest;
    [SerializeField]
    private GameObject YeqianDuihuan;
    [SerializeField]
    private GameObject YeqianSale;
    [SerializeField]
    private GameObject YeqianTips;
    //宝箱价格
    [SerializeField]
    private GameObject ChestJiaGe;

    //活动时间Tips
    [SerializeField]
    private GameObject EventTimesTips;

    [SerializeField]
    private UISprite SprYeqianChest;
    [SerializeField]
    private UISprite SprYeqianDuihuan;
    [SerializeField]
    private UISprite SprYeqianSale;
    [SerializeField]
    private UISprite SprYeqianTips;
    [SerializeField]
    private UILabel LABYeqianChest;
    [SerializeField]
    private UILabel LABYeqianDuihuan;
    [SerializeField]
    private UILabel LABYeqianSale;
    [SerializeField]
    private UILabel LABYeqianTips;

    [SerializeField]
    private GameObject GobjYuRenBaoxiang;
    [SerializeField]
    private GameObject GobjYuRenDuiHuan;
    [SerializeField]
    private GameObject GobjYuRenSale;
    [SerializeField]
    private GameObject GobjYuRenTips;
    [SerializeField]
    private GameObject GobjYeQianChestFree;

    [SerializeField]
    private GameObject GobTipsEventOpen;
    [SerializeField]
    private GameObject GobTipsEventPreOpen;

    /// <summary>
    /// These are upper bounds on a roll of 1 to 1000. TejiangGailv stays at 30 (3%). The other two
    /// bounds are overwritten by SetGaiLv before every roll, so their initial values describe the
    /// zero-streak case.
    /// </summary>
    int TejiangGailv = 30;
    int dajiangGailv = 100;
    int xiaojiangGailv = 200;

    /// <summary>
    /// The coin cost of one chest; it is also shown as the chest price label.
    /// </summary>
    int YurenBoxFeiyong = 600;
    #region 页签的种类高亮、text高亮
    /// <summary>
    /// The selected tab gets the first sprite and label colors, and every other tab gets the second
    /// pair.
    /// </summary>
    Color XuanZhong = new Color32(255, 74, 130, 255);
    Color FeiXuanZhong = new Color32(89, 63, 255, 255);

    Color XuanZhongLAB = Color.white;
    Color FeiXuanZhongLAB = new Color32(201, 191, 255, 255);
    #endregion

    //鱼人兑换
    [SerializeField]
    JinxMarketYuRenDuiHuan _jinxMarketYuRenDuiHuan;
    [SerializeField]
    JinxMarketYuRenSale _YuRenSaleControl;
    /// <summary>
    /// The event id that SetEventTipsBanner looks up to decide which banner to show.
    /// </summary>
    int YReventID = 902;

    int OwnYuren
    {
        get
        {
            return JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().GetYuRenCoinCount();
        }
    }

    /// <summary>
    /// True while the user info service reports a positive free-chest count.
    /// </summary>
    bool NeedShowFree
    {
        get
        {
            return JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().GetCanGetYuRenChestTimes() > 0;
        }
    }

    TimeService gmTime
    {
        get { return JinxServiceFactory.SharedJinxServiceFactory().GetTimeService(); }
    }

	//打开宝箱
	private void OpenYuRenChest ()
	{
        //鱼人数量是否足够
        if (OwnYuren - YurenBoxFeiyong >= 0 || NeedShowFree)
        {
            // A free count takes precedence over coins. With 700 coins and one free count, the
            // free count is used and the 700 coins stay. Coins are deducted only when no free
            // count remains.
            if (!NeedShowFree)
            {
                JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().AddYuRenCoinCount(-YurenBoxFeiyong, false);
                RefreshYuRenBi();
            }
            else
            {
                GetYuRenFreeChestCallBack();
            }

            // The roll happens here through GetYuRenChestID, and the resulting id travels in the
            // hashtable under the MESEEAGE key.
            Hashtable chestTable = new Hashtable();
            chestTable.Add(JinXNotificationConstant.MESEEAGE, GetYuRenChestID());
            NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_UI_TREASURE_CHEST_PAGE_SHOW, chestTable);

            // The draw count is raised after the roll, so the roll sees the count from before this
            // draw; the first draw sees 0.
            JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SettYuRenChoujiangCount(JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetYuRenChoujiangCount() + 1);
        }
        else
        {
            //判断是否可以看广告获取代币
            if (gmTime.IsAfterLastTime(JinxUserInfoServiceImpl.GET_YUREN_WATCHADGETCOIN_TIME_KEY))
            {
                // With too few coins and the ad cooldown passed, this offers an ad whose success
                // callback belongs to the Duihuan component. Otherwise it shows the not-enough
                // popup.
                JinxCommonPopup.jinxCommonPopupInstance.WatchADGetYRCoinPop.ShowWatchADGetYRCoinWindows(_jinxMarketYuRenDuiHuan.WatchADSuccessYR);
            }
            else
            {
                JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_NeedMoreeYuRen_Tips"));
            }
        }
       
    }
    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so the roll is 1 to 1000. The bands are:
    /// up to 30, 31 to the dajiang bound, up to the xiaojiang bound, and the rest. At streak 0 the
    /// split is 3%, 7%, 10% and 80%; at streak 4 the bounds become 120 and 280.
    /// </summary>
    private string GetYuRenChestID()
    {
        SetGaiLv();
        int _ProValue = UnityEngine.Random.Range(1, 1001);
        if (_ProValue <= TejiangGailv)
        {
            // In the top band, fewer than 20 lifetime draws turns the result into YR001 with the
            // streak raised. From 20 draws on, it gives YR004 and resets the streak.
            if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetYuRenChoujiangCount() < 20)
            {
                //稀有计数+1
                addLianXuXiaoJiang1ci();
                return "YR001";
            }
            else
            {
                JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetYuRenLianXuXiaoJiangCount(0);
                return "YR004";
            }
        }
        else if (_ProValue > TejiangGailv && _ProValue <= dajiangGailv)
        {
            // This condition fails only when all three flags on the default character are true. If
            // any flag is false and there have been fewer than 10 draws, the result becomes YR001.
            // Otherwise it falls through to YR003 with the streak reset.
            if (!JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().GetDefaultCharacter().isInfinitePower ||
               !JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().GetDefaultCharacter().IsINNoADsInFreecoin ||
               !JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().GetDefaultCharacter().IsINNoADsRebirth)
            {
                if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetYuRenChoujiangCount() < 10)
                {
                    //稀有计数+1
                    addLianXuXiaoJiang1ci();
                    return "YR001";
                }
            }
            JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetYuRenLianXuXiaoJiangCount(0);
            return "YR003";
        }
        else if (_ProValue > dajiangGailv && _ProValue <= xiaojiangGailv)
        {
            // A YR002 result resets the streak, as every non-YR001 result does.
            JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetYuRenLianXuXiaoJiangCount(0);
            return "YR002";
        }
        else
        {
            //稀有计数+1
            addLianXuXiaoJiang1ci();
            return "YR001";
        }
    }
    void SetGaiLv()
    {
        // The bound is 100 plus 5 per streak step, capped at 200 from streak 20 on. At streak 25
        // the bounds are 200 and 15×25+200+100 = 675. From streak 47 on, the second bound passes
        // 1000, so the last band can no longer be rolled.
        dajiangGailv = 100 + 5 * JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetYuRenLianXuXiaoJiang();
        if (dajiangGailv > 200)
        {
            dajiangGailv = 200;
        }
        xiaojiangGailv = 15 * JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetYuRenLianXuXiaoJiang() + dajiangGailv + 100;
    }

    /// <summary>
    /// A read-then-write increment of the stored streak counter.
    /// </summary>
    void addLianXuXiaoJiang1ci()
    {
        int count = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetYuRenLianXuXiaoJiang();
        JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetYuRenLianXuXiaoJiangCount(count + 1);
    }

    //显示鱼人礼包
    void ShowYuRenLibao()
    {
        // Shows only the localized not-enough-coins text, the same popup used in OpenYuRenChest.
        JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_NeedMoreeYuRen_Tips"));
    }
    //刷新鱼人币显示
    public void RefreshYuRenBi()
	{
        // Reads the coin count from the service each time and makes sure the label is visible.
        LabYuRenBi.text = OwnYuren.ToString();
        LabYuRenBi.gameObject.SetActive(true);
    }

    public void ShowYuRenSale()
    {
        // The sale page content is prepared before the tab switch makes it visible.
        _YuRenSaleControl.SetJinxMarketYuRenSalePage();
        RefreshYuRenSaleFootPage("Sale");
        gameObject.SetActive(true);
    }

    public void ShowYuRenDuiHuan()
    {
        _jinxMarketYuRenDuiHuan.SetYuRenDuihuan();
        RefreshYuRenSaleFootPage("Duihuan");
        gameObject.SetActive(true);
        GobjYuRenSale.SetActive(false);
    }

    public void ShowYuRenBaoXiang()
    {
        RefreshYuRenSaleFootPage("Chest");
        RefreshYuRenChestBth();
        gameObject.SetActive(true);
        GobjYuRenSale.SetActive(false);
    }

    public void ShowYuRenTips()
    {
        RefreshYuRenSaleFootPage("Tips");
        gameObject.SetActive(true);
        GobjYuRenSale.SetActive(false);
    }

    private void RefreshYuRenSaleFootPage(string YeQianName)
    {
        // The selected tab is moved to y = 5 and every other tab to y = -10; x and z are kept.
        int targetY = 5;
        int NomalY = -10;

        // The free badge on the chest tab follows the free count on every tab switch.
        GobjYeQianChestFree.gameObject.SetActive(NeedShowFree);
        RefreshYuRenBi();
        #region  设置高亮，字体颜色，Y轴位置位置
        // The comparisons are plain string equality. A name matching none of the four leaves every
        // tab unselected and every content object hidden.
        SprYeqianSale.color = YeQianName == "Sale" ? XuanZhong : FeiXuanZhong;
        SprYeqianDuihuan.color = YeQianName == "Duihuan" ? XuanZhong : FeiXuanZhong;
        SprYeqianChest.color = YeQianName == "Chest" ? XuanZhong : FeiXuanZhong;
        SprYeqianTips.color = YeQianName == "Tips" ? XuanZhong : FeiXuanZhong;

        LABYeqianSale.color = YeQianName == "Sale" ? XuanZhongLAB : FeiXuanZhongLAB;
        LABYeqianDuihuan.color = YeQianName == "Duihuan" ? XuanZhongLAB : FeiXuanZhongLAB;
        LABYeqianChest.color = YeQianName == "Chest" ? XuanZhongLAB : FeiXuanZhongLAB;
        LABYeqianTips.color = YeQianName == "Tips" ? XuanZhongLAB : FeiXuanZhongLAB;

        YeqianSale.gameObject.transform.localPosition = YeQianName == "Sale" ? new Vector3(YeqianSale.gameObject.transform.localPosition.x, targetY, YeqianSale.gameObject.transform.localPosition.z) : new Vector3(YeqianSale.gameObject.transform.localPosition.x, NomalY, YeqianSale.gameObject.transform.localPosition.z);

        YeqianDuihuan.gameObject.transform.localPosition = YeQianName == "Duihuan" ? new Vector3(YeqianDuihuan.gameObject.transform.localPosition.x, targetY, YeqianDuihuan.gameObject.transform.localPosition.z) : new Vector3(YeqianDuihuan.gameObject.transform.localPosition.x, NomalY, YeqianDuihuan.gameObject.transform.localPosition.z);

        YeqianChest.gameObject.transform.localPosition = YeQianName == "Chest" ? new Vector3(YeqianChest.gameObject.transform.localPosition.x, targetY, YeqianChest.gameObject.transform.localPosition.z) : new Vector3(YeqianChest.gameObject.transform.localPosition.x, NomalY, YeqianChest.gameObject.transform.localPosition.z);

        YeqianTips.gameObject.transform.localPosition = YeQianName == "Tips" ? new Vector3(YeqianTips.gameObject.transform.localPosition.x, targetY, YeqianTips.gameObject.transform.localPosition.z) : new Vector3(YeqianTips.gameObject.transform.localPosition.x, NomalY, YeqianTips.gameObject.transform.localPosition.z);

        GobjYuRenBaoxiang.SetActive(YeQianName == "Chest");
        GobjYuRenDuiHuan.SetActive(YeQianName == "Duihuan");
        GobjYuRenSale.SetActive(YeQianName == "Sale");
        GobjYuRenTips.SetActive(YeQianName == "Tips");
        #endregion

        //如果免费时间到了设置免费时间
        int days = gmTime.DistanceDayLastTime(JinxUserInfoServiceImpl.GET_YUREN_FREECHEST_TIME_KEY);
        // When at least one day has passed since the last free chest was taken, the free count is
        // reset to YuRenMaxGetTimes. This happens on any tab switch, not just the Chest tab.
        if (days >= 1)
        {
            SetYuRenChestFreeTime();
        }
        // The Duihuan component's footer is refreshed and the event banner updated on every tab
        // switch.
        _jinxMarketYuRenDuiHuan.RefreshYRFootPage();
        SetEventTipsBanner();
    }

    /// <summary>
    /// Destroys the panel, resets the background music volume to 0.4, then posts the notifications
    /// that show and refresh the home UI.
    /// </summary>
    void CloseYuRenSale()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
        JinxAudioService.AudioService.getAudioSourceFromName("BGM_UIJinx(BPM120)").volume = 0.4f;
        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_HOME_UI_SHOW);
        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_HOME_PLAYER_REFRESH);
    }
    #region 宝箱免费
    /// <summary>
    /// Uses one free count, stores the current time as the last free-chest time (which is what the
    /// day check in RefreshYuRenSaleFootPage reads), and notifies the home page button.
    /// </summary>
    void GetYuRenFreeChestCallBack()
    {
        JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().SetCanGetYuRenChestTimes(JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().GetCanGetYuRenChestTimes()-1);
        gmTime.SetLastDateTime(JinxUserInfoServiceImpl.GET_YUREN_FREECHEST_TIME_KEY);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.HOME_PAGE_SET_YUREN_SALE_BTH);
        RefreshYuRenChestBth();
        GobjYeQianChestFree.gameObject.SetActive(NeedShowFree);
    }
    /// <summary>
    /// The price label and the free label are mutually exclusive, switched by NeedShowFree.
    /// </summary>
    void RefreshYuRenChestBth()
    {
        LabYuRenChestPrice.text = YurenBoxFeiyong.ToString();
        LabYuRenChestFree.gameObject.SetActive(NeedShowFree);
        ChestJiaGe.gameObject.SetActive(!NeedShowFree);
    }

    /// <summary>
    /// Sets the free count straight to the maximum rather than adding to it, so unused counts are
    /// not carried over.
    /// </summary>
    void SetYuRenChestFreeTime()
    {
        JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().SetCanGetYuRenChestTimes(JinxUserInfoServiceImpl.YuRenMaxGetTimes);
        RefreshYuRenChestBth();
    }
    #endregion
    #region 活动时间相关
    #region
    //刷新或创建倒计时协程
    void StartRefreshEventPanelTimeInfo()
    {
        //服务器时间
        DateTime pCurSvTime = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
        DateTime beginTime = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
        DateTime endTime = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
        //活动方法时间
        endTime = GameGate.sharedInstance.YREndTime;
        beginTime = GameGate.sharedInstance.YRStartTime;
    }
    #endregion
    //跳入到event界面
    void GoEVENT()
    {
        // Hides the panel, asks the home screen to switch to the event screen, plays the inform
        // sound, then destroys the panel and lowers the background music volume.
        gameObject.SetActive(false);


        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_HOME_TO_EVENT);

   

        JinxAudioService.AudioService.PlaytAudioInterrupted("SFX_Window_Inform", 1.0f);
        Destroy(gameObject);
        JinxAudioService.AudioService.getAudioSourceFromName("BGM_UIJinx(BPM120)").volume = 0.4f;
    }

    void SetEventTipsBanner()
    {
        bool isEventOpen = false;
        // A missing event leaves isEventOpen false, so the pre-open banner is shown.
        JinxEventInfo curYreventInfo =  JinxServiceFactory.SharedJinxServiceFactory().GetJinxEventService().GetJinxEventInfoById(YReventID);
        if (curYreventInfo != null)
        {
            DateTime curTime = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
            // DateTime.Parse uses the current culture and throws on text it cannot read. The
            // window includes its start and excludes its end.
            DateTime starttime = DateTime.Parse(curYreventInfo.start_time);
            DateTime endTime = DateTime.Parse(curYreventInfo.end_time);
            if (curTime >= starttime && curTime < endTime)
            {
                isEventOpen = true;
            }
        }
        GobTipsEventOpen.SetActive(isEventOpen);
        GobTipsEventPreOpen.SetActive(!isEventOpen);
    }

    void ShowEventTips()
    {
       // Both tip methods play Animation clips by name on the EventTimesTips object; this one
       // plays the show clip and closeEventTips plays the close clip.
       EventTimesTips.transform.GetComponent<Animation>().Play("YR_EVENT_TIPS2");
    }



    void closeEventTips()
    {
        EventTimesTips.transform.GetComponent<Animation>().Play("YR_EVENT_TIPS3");
    }
    #endregion
}
