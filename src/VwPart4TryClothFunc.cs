/*
 * Runs a timed "try on" trial of clothing, hair and weapons that the player unlocks by watching an
 * ad. The trial is chosen by the push ID read from the statistics service, and the equipment it
 * covers is looked up from that ID. ShowGobTryWindows builds the banner, whose button starts the
 * WatchAD coroutine. A successful ad calls WatchSuccess, which calls SetTryTimeStart to grant the
 * items with an expiry of server time plus limitTimeSecond. While isRuning is set, Update calls
 * CheckTryTimeUP every frame, and once every part's trial has ended it reverts the tried items and
 * stops polling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VwPart4TryClothFunc : ViewBase {
    [SerializeField]
    private GameObject GobTryWindows;
    [SerializeField]
    private GameObject jinxModelPoint;

    /// <summary>
    /// Created once by RefreshTryWindows and reused after that; ClickBtnWacth reads it and needs it
    /// to exist already.
    /// </summary>
    private GameObject GobjTryBanner;
    /// <summary>
    /// Set by RefreshHomeBth and RefreshTryWindows when a trial is active; only CheckTryTimeUP
    /// clears it, once the trial has ended.
    /// </summary>
    private bool isRuning = false;

    private string _PushID;
    private Equipment _TryEquipment;

    //试穿时间0.25小时
    public static int limitTimeSecond = 900;

    private GameStatisticsService GameStatistics {
        get {
            return JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService();
        }
    }

    /// <summary>
    /// True when there is no trial equipment, when its parts list is empty, or when every part's
    /// recorded trial time has ended. One part still running makes it false.
    /// </summary>
    private bool isEndTryStudentCloth {
        get {
            if (TryEquipment != null) {
                for (int i = 0; i < TryEquipment.partsList.Count; i++) {
                    if (!GameStatistics.isEndTryClothTime(TryEquipment.partsList[i].equipmentPartId))
                        return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Read from the statistics service on first use and then cached. A null result is not cached,
    /// so it is asked for again next time. Nothing here resets _PushID, so SetNowPushClothID(null)
    /// later does not change the value seen here.
    /// </summary>
    private string PushID {
        get {
            if (_PushID == null) {
                _PushID = GameStatistics.GetNowPushClothID();
            }
            return _PushID;
        }
    }

    private Equipment TryEquipment {
        get {
            if (_TryEquipment == null && PushID != null) {
                // Characters 1 and 2 of the push ID are the character ID, so "e21" gives 21. A
                // push ID shorter than three characters makes Substring throw.
                int characterID = int.Parse(PushID.Substring(1, 2));
                _TryEquipment = JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().GetEquipment(characterID, 0);
            }
            if (_TryEquipment != null)
                return _TryEquipment;
            return null;
        }
    }

    public sealed override void Call4Init() {
        base.Call4Init();
        // Subscribes this view to the notification that asks for the try window to be shown.
        NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.JINX_TryCloth_ShowWindows);
    }

    public sealed override void Call4Show() {
        base.Call4Show();
        // The try window starts hidden on each show; RefreshHomeBth then restarts polling if a
        // trial is still running.
        GobTryWindows.SetActive(false);

        RefreshHomeBth();
    }

    void Update() {
        // Polls only while a trial is known to be running, so no service calls are made every
        // frame otherwise.
        if (isRuning)
            CheckTryTimeUP();
    }

    //检查试穿时间
    void CheckTryTimeUP() {
        // Nothing happens until every part's trial has ended, so polling goes on frame after frame
        // until then.
        if (isEndTryStudentCloth) {
            List<JinxReward> tmpListTryCloth = new List<JinxReward>();
            int tmpDefCharcterId = JinxServiceFactory.SharedJinxServiceFactory().GetJinxPlayerService().GetDefaultCharacterID();
            // When the push ID has trial data, its reward list says which items to revert.
            // Otherwise the else branch reverts the parts of the trial equipment.
            if (JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().FindTryClothDataFromTryID(PushID) != null) {
                tmpListTryCloth = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().FindTryClothDataFromTryID(PushID).SaleRewardlist;
                for (int i = 0; i < tmpListTryCloth.Count; i++) {

                    string tmpSubStr = GetRealRewardGoodsName(tmpListTryCloth[i].rewardType);

                    // Reward names go through GetRealRewardGoodsName first, so "et…" and "e…" are
                    // treated alike here. The first letter picks the item kind, in either case.
                    if (tmpSubStr.Substring(0, 1).Equals("e") || tmpSubStr.Substring(0, 1).Equals("E")) {
                        EquipmentPart tmpPart = JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().GetEquipmentPartByCharacter(tmpSubStr, 0);
                        // The fifth character of the part ID is read as a single digit and passed
                        // to TuoXiaTryCloth. An ID shorter than five characters, or a non-digit
                        // there, throws.
                        int tmpdefaultvalue = int.Parse(tmpPart.equipmentPartId.Substring(4, 1));
                        if (tmpPart.isTry)
                            JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().SetEquipmentPartToTry(false, tmpPart.equipmentPartId, 0);
                        JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().TuoXiaTryCloth(tmpPart, tmpdefaultvalue);
                    } else if (tmpSubStr.Substring(0, 1).Equals("h") || tmpSubStr.Substring(0, 1).Equals("H")) {
                        JinxServiceFactory.SharedJinxServiceFactory().GetHairService().SetHairIsTry(false, tmpSubStr);
                        // The default character's hair is set back to "h00_0" once the hair trial
                        // ends.
                        JinxServiceFactory.SharedJinxServiceFactory().GetHairService().SetCharaterHair(JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().GetDefaultCharacter().characterId, "h00_0");
                    } else if (tmpSubStr.Substring(0, 1).Equals("w") || tmpSubStr.Substring(0, 1).Equals("W")) {
                        // The weapon ID is every digit after the first character: "W12" gives 12.
                        int tmpId = int.Parse(tmpSubStr.Substring(1));
                        Weapon tmpWeapon = JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().GetWeaponByWeaponId(tmpId);
                        if (tmpWeapon.isTry) {
                            JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().SetWeaponIsTryOrNot(tmpId, false);
                        }
                    }
                }
            } else {
                if (TryEquipment != null) {
                    for (int i = 0; i < TryEquipment.partsList.Count; i++) {

                        int tmpdefaultvalue = int.Parse(TryEquipment.partsList[i].equipmentPartId.Substring(4, 1));
                        if (TryEquipment.partsList[i].isTry)
                            JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().SetEquipmentPartToTry(false, TryEquipment.partsList[i].equipmentPartId, 0);
                        JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().TuoXiaTryCloth(TryEquipment.partsList[i], tmpdefaultvalue);
                    }
                }
            }
            // Posted after all reverts, so the home player view redraws with the restored items.
            NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_HOME_PLAYER_REFRESH);

            // Stops polling; RefreshHomeBth or RefreshTryWindows turns it back on.
            isRuning = false;
        }
    }
    void ClickBtnWacth() {
        JinxTryClothItem jinxTryItem = GobjTryBanner.transform.GetComponent<JinxTryClothItem>();
        // The button is rebuilt with the current trial state and with itself as the click handler
        // again.
        bool isAlive = !isEndTryStudentCloth;
        jinxTryItem.SetButtonZhuanTai(isAlive, ClickBtnWacth);
        // Stopping by name first keeps a second click from running two ad countdowns at the same
        // time.
        StopCoroutine("WatchAD");
        StartCoroutine("WatchAD");
    }

    void SetTryTimeStart(List<JinxReward> _SetTryList) {
        List<JinxReward> tmpListTryCloth = new List<JinxReward>();
        tmpListTryCloth = _SetTryList;
        // A new trial is granted only when no trial is running, so watching again mid-trial grants
        // nothing.
        if (isEndTryStudentCloth) {

            int tmpTimeLimit = limitTimeSecond;
            DateTime tmpDataTime = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
            // Expiry is server time plus 900 s, stored as ticks for SetTryClothTime;
            // RefreshTryWindows turns the ticks back into a DateTime for the countdown.
            tmpDataTime = tmpDataTime.AddSeconds(tmpTimeLimit);

            if (tmpListTryCloth != null) {
                int tmpCharcterId = JinxServiceFactory.SharedJinxServiceFactory().GetJinxPlayerService().GetDefaultCharacterID();
                for (int i = 0; i < tmpListTryCloth.Count; i++) {
                    string tmpSubStr = GetRealRewardGoodsName(tmpListTryCloth[i].rewardType);
                    //试衣服
                    if (tmpSubStr.Substring(0, 1).Equals("e") || tmpSubStr.Substring(0, 1).Equals("E")) {
                        // The part is equipped in slot i whether it is owned or not. Only unowned
                        // parts get an expiry and the try flag, so owned parts are never reverted.
                        JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().SetDefaultEquipmentPart(i, tmpSubStr, tmpCharcterId);
                        EquipmentPart tmpEquipmentPart = JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().GetEquipmentPartByCharacter(tmpSubStr, 0);
                        if (!tmpEquipmentPart.isOwn) {
                            JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetTryClothTime(tmpSubStr, tmpDataTime.Ticks);
                            JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().SetEquipmentPartToTry(true, tmpSubStr, 0);
                        }

                    }//试发型
                    else if (tmpSubStr.Substring(0, 1).Equals("h") || tmpSubStr.Substring(0, 1).Equals("H")) {
                        string tmpAvatarHairID = "h" + tmpSubStr.Substring(1, tmpSubStr.Length - 1);
                        bool tmpHaivIsOrNotOwn = JinxServiceFactory.SharedJinxServiceFactory().GetHairService().GetHairIsOwn(tmpSubStr);
                        if (!tmpHaivIsOrNotOwn) {
                            JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetTryClothTime(tmpSubStr, tmpDataTime.Ticks);
                            JinxServiceFactory.SharedJinxServiceFactory().GetHairService().SetHairIsTry(true, tmpSubStr);
                        }
                        // The hair is applied to the default character even when it is already
                        // owned.
                        JinxServiceFactory.SharedJinxServiceFactory().GetHairService().SetCharaterHair(JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().GetDefaultCharacter().characterId, tmpSubStr);

                    }//试武器
                    else if (tmpSubStr.Substring(0, 1).Equals("w") || tmpSubStr.Substring(0, 1).Equals("W")) {
                        // The trial weapon becomes the default only when the player's highest
                        // owned weapon level is not above its start level. For example, a max of 3
                        // and a start level of 5 equips it.
                        if (JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().getOwnWeaponmaxlevel() <= JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().GetWeaponByWeaponId(int.Parse(tmpSubStr.Substring(1))).startlevel) {
                            JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().SetDefaultWeaponAndIsNotNew(int.Parse(tmpSubStr.Substring(1)));
                        }
                        if (!JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().GetWeaponByWeaponId(int.Parse(tmpSubStr.Substring(1))).isOwned) {
                            JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetTryClothTime(tmpSubStr, tmpDataTime.Ticks);
                            JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().SetWeaponIsTryOrNot(int.Parse(tmpSubStr.Substring(1)), true);
                        }
                    } else {//试苹果之类 
                        // Any other reward type, such as apples, is collected for good with its
                        // count, and CheckTryTimeUP does not revert it.
                        JinxServiceFactory.SharedJinxServiceFactory().GetJinxRewardService().CollectRewardPure(tmpSubStr, tmpListTryCloth[i].rewardCount);
                    }
                }
            }
            NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_HOME_PLAYER_REFRESH);
        }
    }

    /// <summary>
    /// Removes a "t"/"T" second character from e, w and h names: "et5" gives "e5", "ht2" gives
    /// "h2", and "wt3" gives "W3" with a capital W. Callers test the first letter in either case.
    /// Other names come back unchanged. An empty name, or a one-letter e/w/h name, makes Substring
    /// throw.
    /// </summary>
    string GetRealRewardGoodsName(string RewardName) {
        if (RewardName.Substring(0, 1).Equals("e") || RewardName.Substring(0, 1).Equals("E")) {
            if (RewardName.Substring(1, 1).Equals("t") || RewardName.Substring(1, 1).Equals("T")) {
                return "e" + RewardName.Substring(2);
            }
        } else if (RewardName.Substring(0, 1).Equals("w") || RewardName.Substring(0, 1).Equals("W")) {
            if (RewardName.Substring(1, 1).Equals("t") || RewardName.Substring(1, 1).Equals("T")) {
                return "W" + RewardName.Substring(2);
            }
        } else if (RewardName.Substring(0, 1).Equals("h") || RewardName.Substring(0, 1).Equals("H")) {
            if (RewardName.Substring(1, 1).Equals("t") || RewardName.Substring(1, 1).Equals("T")) {
                return "h" + RewardName.Substring(2);
            }
        }
        return RewardName;
    }

    /// <summary>
    /// The message argument is ignored. The popup depends only on whether the device has network
    /// access.
    /// </summary>
    void WatchFails(string msg = "") {
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            //没有网络
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupCheckNetwork();
        } else {
            JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_ad_NotRead"));
        }
    }

    /// <summary>
    /// Maps three known push IDs to labels for the ad analytics event; any other ID gives an empty
    /// string.
    /// </summary>
    string GetRealName(string PushID) {
        string tmpStr = string.Empty;
        switch (PushID) {
            case "e21":
                tmpStr = "XueSheng";
                break;
            case "e10":
                tmpStr = "WuShi";
                break;
            case "e16":
                tmpStr = "Panda";
                break;
        }
        return tmpStr;
    }
    //广告观看成功
    void WatchSuccess() {
        // The push is marked as shown and as tried before the items are granted.
        GameStatistics.SetTryClothIsPush(PushID, true);
        FlurryStatisticsGame.WatchAD_TryCloth(GetRealName(PushID), true);
        GameStatistics.SetTryedID(PushID, true);
        JinxTryClothData tmpTryClothData = new JinxTryClothData();
        List<JinxReward> tmpListTryCloth = new List<JinxReward>();
        JinxReward tmpJinxReward = new JinxReward();
        if (JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().FindTryClothDataFromTryID(PushID) != null) {
            tmpTryClothData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().FindTryClothDataFromTryID(PushID);
            tmpListTryCloth = tmpTryClothData.SaleRewardlist;
        } else {
            // With no data for the push ID, the first trial entry is used instead. An empty list
            // of trial data makes the index throw.
            tmpListTryCloth = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetAllTryClothData()[0].SaleRewardlist;
        }
        SetTryTimeStart(tmpListTryCloth);
        // The reward page shows only when there are rewards. Its close callback reopens the try
        // window and starts the countdown.
        if (tmpListTryCloth != null && tmpListTryCloth.Count > 0) {

            GobTryWindows.SetActive(false);
            chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist(tmpListTryCloth);
            chestPlayingUIManager.chestPlayingUIManagerInstance.SetrewardPopCallBack(WatchSuccessRefreshCallBack);
            chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage(null);
        }
    }

    void WatchSuccessRefreshCallBack() {
        // RefreshTryWindows runs after SetTryTimeStart has recorded expiries, so it finds a
        // running trial, shows the countdown and sets isRuning.
        RefreshTryWindows();
        RefreshHomeBth();
        GobTryWindows.SetActive(true);
        // Only the stored push ID is cleared; the _PushID cached in this view stays as it was.
        GameStatistics.SetNowPushClothID(null);
        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_REFRESH_HOME_ASSET);
    }

    void ShowGobTryWindows() {
        // Refreshing before SetActive means the banner already shows the right button state and
        // countdown when the window appears.
        RefreshTryWindows();
        JinxAudioService.AudioService.PlaytAudioInterrupted("SFX_Window_Inform", 1.0f);
        JinxAudioService.AudioService.PlaytAudioInterrupted("c000_VO_Appearance3", 0.5f);
        GobTryWindows.SetActive(true);
    }

    void RefreshTryWindows() {
        JinxTryClothData tmpTryClothData = new JinxTryClothData();
        tmpTryClothData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().FindTryClothDataFromTryID(PushID);
        // With no trial data for the push ID, no banner is built or updated.
        if (tmpTryClothData != null) {


            if (GobjTryBanner == null) {
                // The banner prefab is loaded from Resources under "UI/Market/" plus the data's
                // banner name. It is parented to the window with a fixed local position, unit
                // scale and no rotation.
                GobjTryBanner = Instantiate(Resources.Load("UI/Market/" + tmpTryClothData.BannerName)) as GameObject;
                GobjTryBanner.transform.parent = GobTryWindows.transform;
                GobjTryBanner.transform.localPosition = new Vector3(0f, -120f, -1140f);
                GobjTryBanner.transform.localScale = Vector3.one;
                GobjTryBanner.transform.localEulerAngles = Vector3.zero;
            }



            JinxTryClothItem jinxTryItem = GobjTryBanner.transform.GetComponent<JinxTryClothItem>();

            bool isAlive = !isEndTryStudentCloth;
            jinxTryItem.SetButtonZhuanTai(isAlive, ClickBtnWacth);

            jinxTryItem.SetGoodsIcon1(GetICONFromGoodType(tmpTryClothData.Goods1.rewardType));
            jinxTryItem.SetLabGoods1(tmpTryClothData.Goods1.rewardCount.ToString());
            // Only the first reward's icon and count are shown; the second icon slot is hidden.
            jinxTryItem.SetGoodsIcon2ParentShow(false);
            if (!isEndTryStudentCloth && TryEquipment != null) {
                int k = 0;
                // Finds the first part whose trial is still running. For parts [ended, running], k
                // becomes 1. If none is found, k stays 0.
                for (int i = 0; i < TryEquipment.partsList.Count; i++) {
                    if (!GameStatistics.isEndTryClothTime(TryEquipment.partsList[i].equipmentPartId)) {
                        k = i;
                        break;
                    }
                }
                // The expiry ticks saved by SetTryTimeStart become the end time the banner counts
                // down to.
                long tmpLongTime = GameStatistics.GetTryClothTime(TryEquipment.partsList[k].equipmentPartId);
                DateTime tmpTimeEnd = new DateTime(tmpLongTime);
                jinxTryItem.SetTimeInfo(tmpTimeEnd);
                isRuning = true;
            }
        }
    }

    string GetICONFromGoodType(string _GoodType) {
        // The large coin icon is the fallback when no goods info exists for the type.
        string retStr = "Player_Icon_Coins_Big";
        GoodsInfo tmpGoodsInfo = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetGoodsInfo(_GoodType);
        if (tmpGoodsInfo != null) {
            retStr = tmpGoodsInfo.icon;
        }
        return retStr;
    }

    private void RefreshHomeBth() {
        // Every child of this view is hidden, including the try window if it is a child; isRuning
        // makes Update check each frame for the trial's end.
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        if (!isEndTryStudentCloth) {
            isRuning = true;
        }
    }

    /// <summary>
    /// Input through MyButton is frozen and a spinner shows for SDKADTotalManager.ADwaitTime
    /// seconds, then input is restored and the ad is requested. The SDK reports back through
    /// WatchSuccess or WatchFails.
    /// </summary>
    IEnumerator WatchAD() {
        MyButton.isFreeze = true;
        JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(false);
        yield return new WaitForSeconds(SDKADTotalManager.ADwaitTime);
        JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);
        MyButton.isFreeze = false;
        SDKADTotalManager.sharedInstance.ShowAd(new System.Action(WatchSuccess), new System.Action<string>(WatchFails), string.Empty);
    }

    void CloseTryWindows() {
        // Closing without watching still marks the push as shown, then clears the stored push ID.
        GameStatistics.SetTryClothIsPush(PushID, true);
        GobTryWindows.SetActive(false);
        GameStatistics.SetNowPushClothID(null);
    }
}
