/*
 * Stands in for an ad network behind BaseSDKads: each play request passes true straight to
 * _CBackMsg and shows nothing. The single instance comes from sharedInstance, which reuses the
 * component already on gobjAD or adds one. Log messages are printed only when isDebug is true.
 */
using com.JalveLia;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SDKADFaceBook : BaseSDKads
{
    #region 初始化、释放

    private static SDKADFaceBook _instance;

    protected bool isDebug;

    protected string YOUR_APP_KEY = "YOUR_ADMOB_APP_ID";

    private bool isRewardLoaded;
    private bool isInitADLoaded;

    //AD总数量创建
    public static SDKADFaceBook sharedInstance {
        get {
            // The lookup runs only while the cached field is null, so gobjAD must exist by the
            // first access.
            if (_instance == null) {
                _instance = gobjAD.GetComponent<SDKADFaceBook>();
                if (_instance == null) {
                    _instance = gobjAD.AddComponent<SDKADFaceBook>();
                }
            }

            return _instance;
        }
    }

    #endregion

    #region init init

    //初始化回调
    public sealed override void InitAbsCallback()
    {
    }

    #endregion

    //激励视频
    public sealed override void PlayRewardedVideoAD()
    {
        // Passing true makes a rewarded request end as a success without any network call.
        _CBackMsg(true);
    }

    //插屏视频
    public sealed override void PlayInterstitialVideoAD()
    {
        _CBackMsg(true);
    }

    #region 调试

    //日志
    private void Log(object msg)
    {
        // A null message is dropped, and so is every message while isDebug is false.
        if (msg == null || !isDebug) return;
        UnityEngine.Debug.Log ("== SDKAdsFaceBook ==" + msg);
    }

    #endregion
}
