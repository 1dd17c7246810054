/*
 * Drives a result-screen view that saves or shares a recorded video. It hides the share window at
 * init and shows or closes it on request. Both share paths go through IOSHelper to one completion
 * handler, which picks a popup. Every user-facing message is a language key looked up through the
 * game data service and shown with ShowSimplePopup.
 */
using System;
using UnityEngine;

public class ResultReplayKitContral : ViewBase
{
    [SerializeField]
    private GameObject GobjvideoShareWindows;
    private bool isShare;
    
    public sealed override void Call4Init()
    {
        // The base setup runs before the window is hidden, so the share window starts closed until
        // ShowVideoShareWindows opens it.
        base.Call4Init();
        this.GobjvideoShareWindows.SetActive(false);
    }
    
    /// <summary>
    /// Runs when the app goes to the background. It and ShareSuccessCallBack undo the JuhuaShow
    /// call made by ShareVideoWithAutoEditor.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // This runs on every pause, whether or not a share is in progress.
            JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);
        }
    }
    
    private void ShowVideoShareWindows()
    {
        // The null check lets this run with no window assigned, in which case it does nothing.
        if (this.GobjvideoShareWindows != null)
        {
            this.GobjvideoShareWindows.SetActive(true);
        }
    }
    
    private void CloseVideoShareWindows()
    {
        if (this.GobjvideoShareWindows != null)
        {
            this.GobjvideoShareWindows.SetActive(false);
        }
    }
    
    private void SaveVideo()
    {
        // Only shows the localized saved tip and logs the event; the key is looked up again on
        // each call.
        var s = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("AR_SuccessSave_Tips");
        JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(s);
        FlurryStatisticsGame.Save_Video();
    }
    
    private void ShareVideo()
    {
        // If the check fails, only the not-installed tip is shown; no share starts and no
        // analytics event is logged.
        if (IOSHelper.canShareDouyin())
        {
            this.isShare = true;
            // No spinner is shown on this path, yet ShareSuccessCallBack still calls JuhuaHide
            // when the share completes.
            IOSHelper.shareInstance.SaveVideo4ShareDouyin(5, this.ShareSuccessCallBack);
            FlurryStatisticsGame.Share_Video_Douyin();
            return;
        }
        this.NotInstalledDouYinCallback();
    }
    
    private void ShareVideoWithAutoEditor()
    {
        if (IOSHelper.canShareDouyin())
        {
            this.isShare = true;
            // The spinner is shown before the save starts and stays up until the completion
            // callback or an app pause hides it.
            JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(false);
            IOSHelper.shareInstance.SaveAutoEditorVideo4ShareDouyin(5, this.ShareSuccessCallBack);
            FlurryStatisticsGame.Share_Video_Douyin();
        }
        else
        {
            this.NotInstalledDouYinCallback();
        }
    }
    
    /// <summary>
    /// Completion handler for both share paths. It hides the spinner; true shows the success tip
    /// and false shows the failure tip.
    /// </summary>
    private void ShareSuccessCallBack(bool isSuccess)
    {
        JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(false);
        if (isSuccess)
        {
            this.ShareVideoSuccesscallback();
        }
        else
        {
            this.ShareVideoFailCallBack();
        }
    }
    
    private void ShareVideoSuccesscallback()
    {
        var s = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("ShareSuccess_Tips");
        JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(s);
    }
    
    private void ShareVideoFailCallBack()
    {
        var s = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("ShareFail_Tips");
        JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(s);
    }
    
    private void NotInstalledDouYinCallback()
    {
        // Both share paths show this tip when the availability check fails.
        var s = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("AR_DownloadDouyin_Tips");
        JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(s);
    }
}
