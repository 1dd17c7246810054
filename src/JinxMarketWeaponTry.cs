/*
 * Offers one weapon, by default "W003", either through payment or by watching a rewarded ad. The
 * ad path runs ClickTryWeapon, then the WatchAD coroutine, then the ad's WatchSuccess or
 * WatchFails callback. WatchSuccess counts the view and picks what to grant. GetReward shows the
 * reward page, and closing it runs RealCloseRewardCallBack. That callback starts the timed trial,
 * refreshes the buttons, and then runs either the one-shot CloseRewardCallBack or EquipWeapon.
 * RewardType is shared state and must be set before GetReward reads it. Subclasses fill in the
 * empty virtual hooks for button refresh and statistics.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class JinxMarketWeaponTry : ViewBase
{
    public MyButton MyBthBuyButton;
    [SerializeField]
    private GameObject ObjHidePanel;

    [SerializeField]
    private MyButton MyBthCancel;    

    //获得奖励
    private string RewardType;
    //试用时长（秒）
    public int limitTimeSecond = 900;
    /// <summary>
    /// Every use parses the text after the first character with int.Parse, so "W003" gives id 3.
    /// Reward types are built by replacing "W" with "Wt", giving "Wt003". A non-numeric tail throws
    /// FormatException.
    /// </summary>
    public string SaleWeaponID = "W003";
    //最多可尝试3天
    public int TryToTalDay = 3;
    //奖励数量
    private int SaleCount = 1;

    //购买窗口关闭回调
    public System.Action CloseRewardCallBack;

    #region services
    /// <summary>
    /// These service properties look the service up from the factory on every access and cache
    /// nothing.
    /// </summary>
    private GameStatisticsService mGamestatcisl
    {
        get { return JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService(); }
    }
    private WeaponService mWeaponSevice
    {
        get { return JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService(); }
    }

    private JinxSignInService mSinginSevice
    {
        get { return JinxServiceFactory.SharedJinxServiceFactory().GetJinxSignInService(); }
    }
    #endregion

    #region virtual fun
    //武器试用是否结束
    public bool isEndTryWeapon
    {
        // Reads the trial-end state kept by the statistics service under the weapon's string id.
        get { return mGamestatcisl.isEndTryClothTime(SaleWeaponID); }
    }
   

    #endregion
    //初始化
    public sealed override void Call4Init()
    {
        base.Call4Show();
        this.RefreshWindowsBth();
    }
    //展示
    public sealed override void Call4Show()
    {
        base.Call4Show();
        this.RefreshWindowsBth();        
    }
    //支付成功的flurry统计
    public virtual  void PaySuceesUpFlurry()
    {
    }
    //观看成功的flurry统计
    public virtual  void WatchSuceesUpFlurry()
    {
    }
    
    //购买后切换界面上按钮状态
    public virtual  void RefreshBthInCanPay()
    {
       
    }

    //切换购买界面上按钮状态
    public virtual  void RefreshWindowsBth()
    {
    }


    public void CloseSale()
    {
        gameObject.SetActive(false);
    }
    //根据是否在大厅设置服装为购买还是购买并装备
    public void ChoseObjBuyButtonFun(bool _isInHome)
    {
        // The two names assigned below match this class's BuyInHome and Buy methods, which differ
        // only in the isInHome flag passed to ClickTryWeapon.
        if (MyBthBuyButton != null)
        {
            if (_isInHome)
            {
                MyBthBuyButton.onClickName = "BuyInHome";
            }
            else
            {
                MyBthBuyButton.onClickName = "Buy";
            }
        }
    }
    //设置服装设置的界面状态
    public void SetCanCelAndHidePanel(bool _isInHome)
    {
        // The cancel button and the hide panel are both shown only in the home context and hidden
        // in the shop.
        if (MyBthCancel != null)
        {
            MyBthCancel.gameObject.SetActive(_isInHome);
        }
        if (ObjHidePanel != null)
        {
            ObjHidePanel.gameObject.SetActive(_isInHome);
        }
    }
    //普通试穿，点击按钮在服装商店
    public void Buy()
    {
        ClickTryWeapon(false);
    }

    //试穿并购买，点击按钮在大厅界面  
    public void BuyInHome()
    {
        ClickTryWeapon(true);
    }
    //支付失败函数
    private void PayFail(string payType = "")
    {
        // payType is ignored; the only effect is the generic pay-failed popup.
        JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupPayFailed();
    }

    //获得服装
    private  void GetReward(string payType = "")
    {
        // Builds a single-entry list from the current RewardType and SaleCount. It also registers
        // RealCloseRewardCallBack, so closing the reward page continues this flow.
        List<JinxReward> rewardList = new List<JinxReward>();
        JinxReward Reward = new JinxReward();
        Reward.rewardType = RewardType;
        Reward.rewardCount = SaleCount;
        rewardList.Add(Reward);
        chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist(rewardList);
        chestPlayingUIManager.chestPlayingUIManagerInstance.SetrewardPopCallBack(this.RealCloseRewardCallBack);
        chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage(null);
    }

    //购买成功了之后
    public void PaySuccessInShop(string payType = "")
    {
        //获得物体
        RewardType = SaleWeaponID;
        // A purchase always grants the full weapon id, never the trial id.
        GetReward(string.Empty);
        PaySuceesUpFlurry();
    }
    //购买成功大厅界面
    public void PaySuccessInHome(string payType = "")
    {
        //获得物品并关闭页面
        RewardType = SaleWeaponID;
        GetReward(string.Empty);
        PaySuceesUpFlurry();
        // Hidden after the reward page has been requested, so the reward page and its close
        // callback still run.
        gameObject.SetActive(false);
    }
    //真正的关闭奖励界面回调
    private void RealCloseRewardCallBack()
    {
        // For "W003" the counter key is 3. With the counter at 2 and the limit at 3, the trial
        // timer is (re)started. The check uses only the counter, so it also runs after a purchase.
        if (mSinginSevice.GetLianxuSigninDays(int.Parse(SaleWeaponID.Substring(1))) < TryToTalDay)
        {
            SetTryTimeStart();
        }

        //更改试穿或者购买按钮状态
        RefreshWindowsBth();

        // Compared against the static SaleWeaponID of JinxMarketWeaponPikaSale. On a match, the
        // event join count goes up by one.
        if (SaleWeaponID == JinxMarketWeaponPikaSale.SaleWeaponID)
        {
            JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().SetEventCanJoinCount( JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService().GetEventCanJoinCount()+1);
        }
        if (null != CloseRewardCallBack)
        {
            //设置在购买界面
            CloseRewardCallBack();
            // Cleared so that a later reward close without a new callback falls through to
            // EquipWeapon.
            CloseRewardCallBack = null;
            if (!JinxPushNotificationService.SharedJinxPushNotificationService.GetGradeIsPushed())
            {
                JinxPushNotificationService.SharedJinxPushNotificationService.CanShowGrade = true;
            }
            JinxPushNotificationService.SharedJinxPushNotificationService.CheckCanSendGradePopups();
        }
        else
        {
            //购买成功时直接装备
            EquipWeapon();
        }


    }
    //开始试玩计时操作
    void SetTryTimeStart()
    {
        //如果上一次时间到了
        if (isEndTryWeapon)
        {
            // Runs only when the previous trial has ended. The end time is stored as ticks of
            // server time plus limitTimeSecond, and only if the weapon is not already owned.
            int limitSeconde = limitTimeSecond;
            DateTime curedTime = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
            curedTime = curedTime.AddSeconds(limitSeconde);
            if (!mWeaponSevice.GetWeaponByWeaponId(int.Parse(SaleWeaponID.Substring(1))).isOwned)
            {
                mGamestatcisl.SetTryClothTime(SaleWeaponID, curedTime.Ticks);
                mWeaponSevice.SetWeaponIsTryOrNot(int.Parse(SaleWeaponID.Substring(1)), true);
            }
        }

    }
    //购买并装备
    private void EquipWeapon()
    {
        //若服装战斗力低于当前服装，则自动将购买服饰设置为默认服饰
        if (mWeaponSevice.GetDefaultWeapon().level <= mWeaponSevice.GetWeaponByWeaponId(int.Parse(SaleWeaponID.Substring(1))).startlevel)
        {
            // Makes the sale weapon the default only when the current default's level is at most
            // its startlevel. For example, level 5 against startlevel 5 switches; level 6 keeps
            // the current weapon.
            mWeaponSevice.SetDefaultWeaponAndIsNotNew(int.Parse(SaleWeaponID.Substring(1)));
        }

        // Posts a refresh to the home player view and then plays the inform sound.
        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_HOME_PLAYER_REFRESH);

        JinxAudioService.AudioService.PlaytAudioInterrupted("SFX_Window_Inform", 1.0f);
    }
    //试穿方法
    public void ClickTryWeapon(bool isInHome)
    {
        // Blocks the ad only when both conditions hold: isTryTimeAfterDays is below 1 and the
        // current trial has ended. Otherwise the ad flow starts.
        if ((mGamestatcisl.isTryTimeAfterDays(SaleWeaponID) < 1) && isEndTryWeapon)
        {
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_SimplePopup_TodayFinsh"));
        }
        else
        {
            // Stops any running WatchAD before starting a new one, so at most one runs. The
            // name-based StartCoroutine is what allows this name-based StopCoroutine to match it.
            StopCoroutine("WatchAD");
            StartCoroutine("WatchAD", isInHome);
        }
    }
    //播放广告
    IEnumerator WatchAD(bool _isInHome)
    {
        //冻结所有按钮
        MyButton.isFreeze = true;
        //试穿或购买的时候显示菊花
        JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(false);

        //等待后终止菊花
        yield return new WaitForSeconds(SDKADTotalManager.ADwaitTime);

        //终止菊花
        JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);

        // Buttons are unfrozen and the spinner hidden only after the fixed wait, not after the ad
        // loads.
        MyButton.isFreeze = false;

        // Passes WatchSuccess and WatchFails as the ad callbacks; a completed view leads to the
        // reward.
        SDKADTotalManager.sharedInstance.ShowAd(WatchSuccess, WatchFails, string.Empty);

        // Runs right after ShowAd returns. It hides the panel in the home context and keeps it
        // visible in the shop.
        gameObject.SetActive(!_isInHome);
    }
    //成功
    void WatchSuccess()
    {
        // The counter is raised before the check below, which sees the new value. From 1 the
        // counter becomes 2, which is below 3, so "Wt003" is granted; from 2 it becomes 3, so
        // "W003" is granted.
        mSinginSevice.AddLianxuSigninDays(int.Parse(SaleWeaponID.Substring(1)));

        //试玩领取奖励回调
        //试玩前几天获得服饰为尝试性
        if (mSinginSevice.GetLianxuSigninDays(int.Parse(SaleWeaponID.Substring(1))) < TryToTalDay)
        {
            RewardType = SaleWeaponID.Replace("W", "Wt");
        }
            //否则直接获得服饰
        else
        {
            RewardType = SaleWeaponID;

            if (!JinxPushNotificationService.SharedJinxPushNotificationService.GetGradeIsPushed())
            {
                JinxPushNotificationService.SharedJinxPushNotificationService.CanShowGrade = true;
            }
        }

        //获得物品
        GetReward(string.Empty);
        // The statistics hook runs after the reward page has been requested.
        WatchSuceesUpFlurry();
    }
    //失败
    void WatchFails(string msg = "")
    {
        // With no network reachability, the check-network popup is shown; otherwise the localized
        // ad-not-ready text is shown.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupCheckNetwork();
        }
        else
        {
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_ad_NotRead"));
        }
    }



}
