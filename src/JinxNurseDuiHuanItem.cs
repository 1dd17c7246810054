/*
 * Displays one exchange row with four requirement labels, a get/got button pair and a new-tips
 * marker. The owning page calls SetGetItCallBack to hand in the row's data, a click handler and a
 * success callback. ClickGetIT passes the data and GetItChangeBth to the click handler, which
 * decides whether the exchange happens. The handler may later call GetItChangeBth to switch the
 * row to the got state and run the success callback.
 */
using System;
using UnityEngine;

/// <summary>
/// 护士换药项
/// </summary>
public class JinxNurseDuiHuanItem : MonoBehaviour
{
    [SerializeField]
    private UILabel LabTiaoJianl;
    [SerializeField]
    private UILabel LabTiaoJian2;
    [SerializeField]
    private UILabel LabTiaoJian3;
    [SerializeField]
    private UILabel LabTiaoJian4;

    [SerializeField]
    private GameObject GobjGetIt;
    [SerializeField]
    private GameObject GobjGot;
    [SerializeField]
    private GameObject GobjNewTips;

    /// <summary>
    /// Takes the row data and a completion action. It stays null until SetGetItCallBack runs, and
    /// until then clicks do nothing.
    /// </summary>
    Action<JinxNurseDuiHuanItemInfo, Action> ClickGetItCallBack;
    Action GetRewardCallBack;
    JinxNurseDuiHuanItemInfo ItemDuiHuanInfo;

	public void SetGetItCallBack(JinxNurseDuiHuanItemInfo _Temp,Action<JinxNurseDuiHuanItemInfo, Action> _CallBack,Action _GetRewardCallBack)
    {
        ClickGetItCallBack = _CallBack;
        GetRewardCallBack = _GetRewardCallBack;
        ItemDuiHuanInfo = _Temp;
    }

    /// <summary>
    /// Exactly one of the two buttons is shown. True shows GobjGot and hides GobjGetIt, false does
    /// the reverse, and a missing object is skipped.
    /// </summary>
    public void SetBthZhuangTai(bool RewardIsOwn)
    {
        if (GobjGetIt != null)
        {
            GobjGetIt.SetActive(!RewardIsOwn);
        }
        if (GobjGot != null)
        {
            GobjGot.SetActive(RewardIsOwn);
        }
    }

    public void ClickGetIT()
    {
        if (ClickGetItCallBack != null)
        {
            ClickGetItCallBack(ItemDuiHuanInfo,GetItChangeBth);
        }
    }

    void GetItChangeBth()
    {
        // The row is marked as owned before the success callback runs.
        SetBthZhuangTai(true);
        if (GetRewardCallBack != null)
        {
            GetRewardCallBack();
            // Cleared after one call, so a second completion does not repeat the success work
            // until SetGetItCallBack supplies it again.
            GetRewardCallBack = null;
        }
    }

    public void SetLanYaoLabel(string LabelName)
    {
        SetUILabelText(LabTiaoJianl, LabelName);
    }
    public void SetHongYaoLabel(string LabelName)
    {
        SetUILabelText(LabTiaoJian2, LabelName);
    }
    public void SetLanHongYaoLabel(string LabelName)
    {
        SetUILabelText(LabTiaoJian3, LabelName);
    }
    public void SetJinYaoLabel(string LabelName)
    {
        SetUILabelText(LabTiaoJian4, LabelName);
    }
    public void SetNewTipsNeedShow(bool isCollected)
    {
        GobjNewTips.SetActive(isCollected);
    }

    public void SetUILabelText(UILabel _NeedSetLabel, string LabelName)
    {
        if (_NeedSetLabel != null)
        {
            _NeedSetLabel.text = LabelName;
        }
    }
}
