/*
 * Sends rewarded and interstitial ad requests to SDKADSCSJ and handles what happens around them.
 * Init must run first: it sets the SDKADSCSJ interval and subscribes to the shared BaseSDKads
 * start, finish and success events. Those handlers stop background music, resume it, count views
 * and report them. ShowAd and ShowInstl store the caller's failure callback in
 * NoNetWorkCallFuncFail, and FailCallBack uses it once. Each show call also sets PlayMode, which
 * the success report reads to tell rewarded from interstitial. GetNetWorkType maps Unity's
 * reachability value onto NetWorkType.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using com.JalveLia;

public class SDKADTotalManager : MonoBehaviour
{

    public static float ADwaitTime = 0.5f;
    #region 初始化 释放

    //AD 实例化对象
    private static SDKADTotalManager _instance;

    //有网络广告已播放
    private bool IsPlayAD;

    //无网络 播放方法
    Action<string> NoNetWorkCallFuncFail;

    //1激励2插屏
    private int PlayMode = -1;

    //内置间隔次数
    private float m_limit_sec = 1f;

    //AD总数量创建
    public static SDKADTotalManager sharedInstance {
        get {
            if (_instance == null) {
                // The manager lives on the same gobjAD object as the SDK components, and it is
                // created there on first use.
                _instance = BaseSDKads.gobjAD.GetComponent<SDKADTotalManager>();
                if (_instance == null) {
                    _instance = BaseSDKads.gobjAD.AddComponent<SDKADTotalManager>();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// The handlers are added with +=, so each extra call subscribes them again, and each one then
    /// runs once per subscription.
    /// </summary>
    public void Init()
    {
        //设置各个播放广告平台时间间隔
        SDKADSCSJ.sharedInstance.Init(0.1f);

        //播放广告公共点击 事件 
        BaseSDKads.StartPlayADCommondCBEvent += () =>
        {
            //关闭声音
            JinxAudioService.AudioService.StopAllBGM();
            IsPlayAD = true;
        };
        //完成广告公共点击 事件 
        BaseSDKads.FinishPlayADCommondCBEvent += () =>
        {
            //打开声音
            resumeVoice();
            //看完广告完成次数+1
            JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().addWatchADTimes();
        };
        //完成广告公共点击 事件 上报
        BaseSDKads.SuccessPlayADCommondCBEvent += () =>
        {
            // This reports whichever kind the latest ShowAd or ShowInstl set in PlayMode.
            UpdataFlurry();
        };

    }

    /// <summary>
    /// 播放失败回调
    /// </summary>
    /// <param name="msg"></param>
    private void FailCallBack(string msg = "")
    {
        // The callback runs at most once and is then cleared, so a later failure cannot call an
        // earlier caller's handler.
        if (NoNetWorkCallFuncFail != null)
        {
            NoNetWorkCallFuncFail(msg);
            NoNetWorkCallFuncFail = null;
        }
        //打开声音
        resumeVoice();
    }
    #endregion
    /// <summary>
    /// 展示广告激励广告
    /// </summary>
    public void ShowAd(Action callFuncSuccess, Action<string> callFuncFail, string _ADNAME = "")
    {
        // The callback is stored before any branch so that the "-1" path below can report through
        // FailCallBack.
        NoNetWorkCallFuncFail=callFuncFail;

        PlayMode = 1;
        // An empty name falls back to the rewarded ad name configured on GameGate.
        if (_ADNAME == string.Empty)
        {
            _ADNAME = GameGate.sharedInstance.StartRewardADName;
        }


        // The name "-1" means no ad is played: the failure callback receives an empty string, and
        // sound is resumed.
        if (_ADNAME == "-1") {
            FailCallBack(string.Empty); return;
        }

        // Every case, including default, calls the same SDKADSCSJ method, so the name only matters
        // for the "-1" check.
        switch (_ADNAME)
        {
            case "mintegral":
                SDKADSCSJ.sharedInstance.showRewardedVideoAD(callFuncSuccess, callFuncFail);
                break;
            case "ironsource":
                SDKADSCSJ.sharedInstance.showRewardedVideoAD(callFuncSuccess, callFuncFail);
                break;
            case "CSJ":
                SDKADSCSJ.sharedInstance.showRewardedVideoAD(callFuncSuccess, callFuncFail);
                break;
            case "Admob":
                SDKADSCSJ.sharedInstance.showRewardedVideoAD(callFuncSuccess, callFuncFail);
                break;
            default:
                SDKADSCSJ.sharedInstance.showRewardedVideoAD(callFuncSuccess, callFuncFail);
                break;

        }
    }

    /// <summary>
    ///  展示插屏
    /// </summary>
    public void ShowInstl(Action callFuncSuccess, Action<string> callFuncFail, string _ADNAME = "")
    {
        if (_ADNAME == string.Empty)
        {
            _ADNAME = GameGate.sharedInstance.StartInitalADName;
        }

        PlayMode = 2;

        if (_ADNAME == "-1") {
            // On this path the callback is stored before FailCallBack so that it can be invoked.
            // On the normal path it is stored only after dispatch.
            NoNetWorkCallFuncFail = callFuncFail;
            FailCallBack(string.Empty); return;
        }

        switch (_ADNAME)
        {
            case "mintegral":
                SDKADSCSJ.sharedInstance.showInterstitialVideoAD(callFuncSuccess, callFuncFail);
                break;
            case "ironsource":
                SDKADSCSJ.sharedInstance.showInterstitialVideoAD(callFuncSuccess, callFuncFail);
                break;
            case "CSJ":
                SDKADSCSJ.sharedInstance.showInterstitialVideoAD(callFuncSuccess, callFuncFail);
                break;
            case "Admob":
                SDKADSCSJ.sharedInstance.showInterstitialVideoAD(callFuncSuccess, callFuncFail);
                break;
            default:
                SDKADSCSJ.sharedInstance.showInterstitialVideoAD(callFuncSuccess, callFuncFail);
                break;

        }
        // The interstitial callback is stored after the SDK call, so any FailCallBack that runs
        // during that call still sees the previously stored callback.
        NoNetWorkCallFuncFail=callFuncFail;
    }

    #region 通用方法

    /// <summary>
    /// 有网络，播放完成页面操作
    /// </summary>
    private void resumeVoice()
    {
		// On the "SC_Home" scene one track resumes, and in every other scene the other track
		// resumes.
		if(SceneManager.GetActiveScene().name=="SC_Home")
			{
			JinxAudioService.AudioService.continuedBGM("BGM_UIJinx(BPM120)");
		}else{
			JinxAudioService.AudioService.continuedBGM("BGM_Jinx");
		}
    }

    /// <summary>
    /// 上报
    /// </summary>
    private void UpdataFlurry()
    {
        // If PlayMode is still -1 (no show yet), neither Flurry counter fires, but the cumulative
        // view counter still goes up by 1.
        if (PlayMode == 2)
        {
            FlurryStatisticsGame.Total_WatchInstlAD();
        }
        else if (PlayMode == 1)
        {
            FlurryStatisticsGame.Total_WatchjiliAD();
        }
        JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().addWatchADLeijiTimes(1);
    }

    /// <summary>
    /// 获取网络状态
    /// </summary>
    public NetWorkType GetNetWorkType()
    {
        // The NoNetWork default also covers any reachability value the switch does not list.
        NetWorkType mynet = NetWorkType.NoNetWork;
        switch (Application.internetReachability)
        {
            //没有连接到网络  
            case NetworkReachability.NotReachable:
                mynet = NetWorkType.NoNetWork;
                break;
            //局域网络（表示通过WIFI或者网线连接） 因为土豪的iphone 连的都是WIFI 所以本程序不进行流量判断
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                mynet = NetWorkType.wifi;
                break;
            //ReachableViaCarrierDataNetwork 表示正在用3G或者4G（非WIFI）   
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                mynet = NetWorkType.MOBILE34G;
                break;
        }
        return mynet;
    }
    #endregion

}
