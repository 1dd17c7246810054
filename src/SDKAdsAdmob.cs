/*
 * Stands in for an ad network behind BaseSDKads: both play methods pass true to _CBackMsg and load
 * no ad. The app key and reward unit fields hold placeholder strings. The instance is found on
 * gobjAD, or added there, on first access to sharedInstance. Logging is gated by isDebug.
 */
using com.JalveLia;
using UnityEngine;

public class SDKAdsAdmob : BaseSDKads
{
    #region 初始化、释放

    private static SDKAdsAdmob _instance;

    protected bool isDebug;

    protected string YOUR_APP_KEY = "YOUR_ADMOB_APP_ID";

    protected string adRewardUnitId = "YOUR_ADMOB_REWARD_UNIT_ID";

    public static SDKAdsAdmob sharedInstance {
        get {
            if (_instance == null) {
                // The component is reused if one is already attached, so repeated access never
                // adds a duplicate.
                _instance = gobjAD.GetComponent<SDKAdsAdmob>();
                if (_instance == null) {
                    _instance = gobjAD.AddComponent<SDKAdsAdmob>();
                }
            }

            return _instance;
        }
    }

    //初始化回调
    public sealed override void InitAbsCallback()
    {
    }

    private void RequestRewardBasedVideo()
    {
    }

    #endregion

    public sealed override void PlayRewardedVideoAD()
    {
        // Reports success at once, so callers see a completed rewarded ad with nothing shown.
        _CBackMsg(true);
    }

    public sealed override void PlayInterstitialVideoAD()
    {
        _CBackMsg(true);
    }

    #region 调试

    //日志
    private void Log(object msg)
    {
        // Null messages and all messages while isDebug is false are skipped.
        if (msg == null || !isDebug) return;
        UnityEngine.Debug.Log("== SDKAdsADMob ==" + msg);
    }

    #endregion
}
