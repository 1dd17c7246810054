/*
 * Builds and drives the nurse exchange list and the ad button that grants JinYao.
 * RefreshDuiHuanPage lays out one row per entry from the game data service, clones rows from a
 * Resources prefab when too few exist, and wires each row to ClickDuiHuanBthCallBack. A click
 * checks all four pill counts, deducts them, shows the reward, and refreshes pill counts and
 * markers; the row's completion then reaches DuihuanSuccesCallBack. The ad path freezes buttons
 * for one second, shows an ad, and on success grants one reward and lowers the remaining ad count.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 护士换药脚本
/// </summary>
public class JinxNurseDuihuanPage : MonoBehaviour
{
    [SerializeField]
    private GameObject GobjDuiHuanList;
    [SerializeField]
    private GameObject GobjGetJinYaoGetItBth;
    [SerializeField]
    private GameObject GobjGetJinYaoGOTBth;
    [SerializeField]
    private GameObject GobjJinYaoBtnFreeTips;
    [SerializeField]
    JinxNursePageManager PageController;
    
    bool NeedShowYeQianNew = false;

  /// <summary>
  /// Vertical step between rows. It is negative so each row sits below the previous one; for
  /// example, row 2 sits at start y minus 300.
  /// </summary>
  private float POS_Y_JianJu = -150F;
    private Vector3 DuiHuanListItemStartPos = Vector3.zero;
    JinxUserInfoServiceImpl m_mgrUserInfo
    {
        get { return JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService() as JinxUserInfoServiceImpl; }
    }
    JinxGameDataServiceImpl m_JinxGameData
    {
        get { return JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService() as JinxGameDataServiceImpl; }
    }
    /// <summary>
    /// Each count property queries the user info service on every read, so the values include
    /// deductions made moments earlier.
    /// </summary>
    public int LanYaoCount
    {
        get
        {
            return m_mgrUserInfo.GetNurseLanYaoCount();
        }
    }
    public int HongYaoCount
    {
        get
        {
            return m_mgrUserInfo.GetNurseHongYaoCount();
        }
    }
    public int JinYaoCount
    {
        get
        {
            return m_mgrUserInfo.GetNurseJinYaoCount();
        }
    }
    public int LanHongYaoCount
    {
        get
        {
            return m_mgrUserInfo.GetNurseLanHongCount();
        }
    }
    public void RefreshDuiHuanPage()
    {
        RefreshDuiHuanList();
        RefreshGetJinYaoBth();
    }
    /// <summary>
    /// The get and got buttons use the same count check in opposite directions, so exactly one of
    /// them is visible.
    /// </summary>
    void RefreshGetJinYaoBth()
    {
        //广告可用次数 大于0 按钮可见
        GobjGetJinYaoGetItBth.SetActive(m_mgrUserInfo.GetWatchADGetJinYaoCount() > 0);
        GobjGetJinYaoGOTBth.SetActive(m_mgrUserInfo.GetWatchADGetJinYaoCount() <= 0);
        GobjJinYaoBtnFreeTips.SetActive(m_mgrUserInfo.GetWatchADGetJinYaoCount() > 0);
    }
    /// <summary>
    /// Given to each row as its success callback and to the ad reward display, so pill counts, tips
    /// and the ad button refresh after either path.
    /// </summary>
    void DuihuanSuccesCallBack()
    {
        PageController.RefreshPillCount();
        //兑换成功后
        PageController.ShowYeQianFreeTips();
        //重设按钮
        RefreshGetJinYaoBth();
    }
	void RefreshDuiHuanList()
	{
        List<JinxNurseDuiHuanItemInfo> NurseDuiHuanInfoList = m_JinxGameData.GetNurseDuiHuanList();
        // Only the shortfall is cloned: 5 entries and 3 existing children create 2 clones, and
        // existing children are reused in order.
        int ClonNum = NurseDuiHuanInfoList.Count - GobjDuiHuanList.transform.childCount;
        if (ClonNum > 0)
        {
            for (int i = 0; i < ClonNum;++i)
            {
                GameObject NurseDuihuanItem = Instantiate(Resources.Load("UI/Market/NurseDuiHuanItem")) as GameObject;
                // Assigning transform.parent keeps world placement, which is why the loop below
                // resets local position, rotation and scale.
                NurseDuihuanItem.transform.parent = GobjDuiHuanList.transform;
            }
        }
        JinxNurseDuiHuanItem DuihuanItem;
        for (int i = 0; i < NurseDuiHuanInfoList.Count; i++)
        {
            DuihuanItem = GobjDuiHuanList.transform.GetChild(i).GetComponent<JinxNurseDuiHuanItem>();
            DuihuanItem.gameObject.transform.localPosition = new Vector3(DuiHuanListItemStartPos.x, DuiHuanListItemStartPos.y + i * POS_Y_JianJu, DuiHuanListItemStartPos.z);
            DuihuanItem.gameObject.transform.localEulerAngles = Vector3.zero;
            DuihuanItem.gameObject.transform.localScale = Vector3.one;
            GobjDuiHuanList.transform.GetChild(i).gameObject.SetActive(true);
            RefreshDuiHuanItem(DuihuanItem, NurseDuiHuanInfoList[i]);
        }

	}

    /// <summary>
    /// Assumes RefreshDuiHuanList has already created at least one child per entry. It only updates
    /// the markers after the counts change.
    /// </summary>
    void RefreshDuiHuanListBthNewTips()
    { 
        List<JinxNurseDuiHuanItemInfo> NurseDuiHuanInfoList = m_JinxGameData.GetNurseDuiHuanList();
        JinxNurseDuiHuanItem DuihuanItem;
        for (int i = 0; i < NurseDuiHuanInfoList.Count; i++)
        {
            DuihuanItem = GobjDuiHuanList.transform.GetChild(i).GetComponent<JinxNurseDuiHuanItem>();
            //重置兑换条目
            DuihuanItem.SetNewTipsNeedShow(CanDuiHuan(NurseDuiHuanInfoList[i]));
        }
    }

    /// <summary>
    /// 刷新兑换条目
    /// </summary>
    /// <param name="_DuihuanItem"></param>
    void RefreshDuiHuanItem(JinxNurseDuiHuanItem _DuihuanItem,JinxNurseDuiHuanItemInfo ItemInfo)
    {
        string JXmodelNmae = JinxServiceFactory.SharedJinxServiceFactory().
            GetGameStatisticsService().GetModelNameByReward(ItemInfo.NurseDuiHuanReward.rewardType);
        //重设兑换条目
        _DuihuanItem.SetLanYaoLabel(ItemInfo.NeedLanYao.ToString());
        _DuihuanItem.SetHongYaoLabel(ItemInfo.NeedHongYao.ToString());
        _DuihuanItem.SetLanHongYaoLabel(ItemInfo.NeedLanHongYao.ToString());
        _DuihuanItem.SetJinYaoLabel(ItemInfo.NeedJinYao.ToString());
        // The marker means the player can currently afford this entry, whether or not the reward
        // is already owned.
        _DuihuanItem.SetNewTipsNeedShow(CanDuiHuan(ItemInfo));

        bool RewardIsOwn = JinxServiceFactory.SharedJinxServiceFactory().
            GetGameStatisticsService().GetRewardIsOwn(ItemInfo.NurseDuiHuanReward.rewardType);
        _DuihuanItem.SetBthZhuangTai(RewardIsOwn);

        // The page's success callback is handed to the row, which runs it from GetItChangeBth
        // after switching to the got state.
        _DuihuanItem.SetGetItCallBack(ItemInfo, ClickDuiHuanBthCallBack,DuihuanSuccesCallBack);
   }

    /// <summary>
    /// GetRewardCallBack is the row's GetItChangeBth. It is passed to ChestRwdShowNEW rather than
    /// run here, so the got state and DuihuanSuccesCallBack follow the reward display. The
    /// deduction happens only after CanDuiHuan passes, by adding each requirement as a negative
    /// amount.
    /// </summary>
    void ClickDuiHuanBthCallBack(JinxNurseDuiHuanItemInfo _ItemInfo, Action GetRewardCallBack)
    {
        FlurryStatisticsGame.HuShiEvent_ClickDuiHuanBth(_ItemInfo.NurseDuiHuanReward.rewardType);
        //满足条件 播放奖励 // 消耗玩家对应资源
        if (CanDuiHuan(_ItemInfo))
        {
             m_mgrUserInfo.AddNurseLanYaoCount(-_ItemInfo.NeedLanYao);
             m_mgrUserInfo.AddNurseHongYaoCount(-_ItemInfo.NeedHongYao);
             m_mgrUserInfo.AddNurseLanHongYaoCount(-_ItemInfo.NeedLanHongYao);
             m_mgrUserInfo.AddNurseJinYaoCount(-_ItemInfo.NeedJinYao);

             JinxReward ChestRwd = _ItemInfo.NurseDuiHuanReward;

             chestPlayingUIManager.chestPlayingUIManagerInstance.ChestRwdShowNEW(ChestRwd, GetRewardCallBack);

             FlurryStatisticsGame.HuShiEvent_SuccessDuiHuanReward(ChestRwd.rewardType);

            // The counts just dropped, so every row's affordability marker is recomputed.
            RefreshDuiHuanListBthNewTips();
            PageController.RefreshPillCount();
        }
        else 
        {
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(m_JinxGameData.GetLanguage("Nurse_YaoNot_Enough_Tips"));
        }
    }
    //判断满足条件否
    bool CanDuiHuan(JinxNurseDuiHuanItemInfo _ItemInfo)
    {
        bool CanDuihuanFlag = false;
        // Equality passes: needing 3 HongYao with exactly 3 owned qualifies. All four conditions
        // must hold.
        if (HongYaoCount >= _ItemInfo.NeedHongYao && LanYaoCount >= _ItemInfo.NeedLanYao && JinYaoCount >= _ItemInfo.NeedJinYao && LanHongYaoCount >= _ItemInfo.NeedLanHongYao)
        {
            CanDuihuanFlag = true;
        }
        return CanDuihuanFlag;
    }

    /// <summary>
    /// Freezes button input and calls JuhuaShow for one second before requesting the ad. Success
    /// goes to SuccessGetJinYao and failure goes to WatchFails.
    /// </summary>
    IEnumerator WatchADGetJinYao()
    {
        MyButton.isFreeze = true;
        JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(false);
        yield return new WaitForSeconds(1f);
        JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);
        MyButton.isFreeze = false;

        //观看广告
        SDKADTotalManager.sharedInstance.ShowAd
        (
           () => {
               SuccessGetJinYao();
           },
           (msg) => {
               WatchFails(msg);
           },
           string.Empty
       );
    }


    void WatchFails(string msg = "")
        {
        FlurryStatisticsGame.WatchAD_GetHuShiJinYao(false);

        // With no connectivity, a network-check popup is shown; any other failure shows the
        // localized ad-not-ready text.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupCheckNetwork();
        }
        else
            {
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(m_JinxGameData.GetLanguage("JinxCommonPopup_ad_NotRead"));
            }
        }


    void ClickGetJinYaoBth()
    {
        // Stopping by name first restarts the coroutine, so repeated clicks do not run two waits
        // in parallel.
        StopCoroutine("WatchADGetJinYao");
        StartCoroutine("WatchADGetJinYao");
    }


    void SuccessGetJinYao()
    {
        FlurryStatisticsGame.WatchAD_GetHuShiJinYaoSuccess(true);
        FlurryStatisticsGame.WatchAD_GetHuShiJinYao(true);
        
        // Builds a fixed reward of type nurse3 with a count of 1.
        JinxReward ChestRwd = new JinxReward();
        //成功后弹出奖励 
        ChestRwd.rewardType = "nurse3";
        ChestRwd.rewardCount = 1;

        chestPlayingUIManager.chestPlayingUIManagerInstance.ChestRwdShowNEW(ChestRwd, DuihuanSuccesCallBack);
        // The ad count is lowered after the reward display is requested. If DuihuanSuccesCallBack
        // runs later, it reads the lowered count and, at zero, shows only the got button.
        m_mgrUserInfo.SetWatchADGetJinYaoCount(m_mgrUserInfo.GetWatchADGetJinYaoCount() - 1);
    }
}
