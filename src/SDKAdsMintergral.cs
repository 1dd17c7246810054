/*
 * Stands in for an ad network behind BaseSDKads, with placeholder app keys and unit id strings for
 * rewarded, interstitial and interactive ads. Both play methods pass true to _CBackMsg and show
 * nothing. The interactive-ad readiness flags are declared here. sharedInstance reuses the
 * component on gobjAD or attaches one, and Log prints only when isDebug is set and the message is
 * non-null.
 */
using com.JalveLia;
using UnityEngine;


public class SDKAdsMintergral : BaseSDKads
{
    #region 初始化、释放

    private static SDKAdsMintergral _instance;

    protected bool isReadyInterActiveAd;
    protected bool isSuccessed4InterActiveAd;

    protected bool isDebug;

    protected string Mintergral_APP_KEY = "YOUR_MINTEGRAL_APP_KEY";

    protected string YOUR_APP_KEY = "YOUR_MINTEGRAL_APP_ID";

    //激励unitId
    private string[] rewardVideoUnits = new[] { "YOUR_REWARD_UNIT_ID_1", "YOUR_REWARD_UNIT_ID_2" };

    //插屏unitId
    private string InterstitialUnit = "YOUR_INTERSTITIAL_UNIT_ID";


    //interactiveAd
    private string[] InterActiveAdUnit = new[] { "YOUR_REWARD_UNIT_ID_2" };

    public static SDKAdsMintergral sharedInstance {
        get {
            if (_instance == null) {
                // The cached instance is resolved once and then reused for every later access.
                _instance = gobjAD.GetComponent<SDKAdsMintergral>();
                if (_instance == null) {
                    _instance = gobjAD.AddComponent<SDKAdsMintergral>();
                }
            }

            return _instance;
        }
    }

    //初始化回调
    public sealed override void InitAbsCallback()
    {
    }

    #endregion

    public sealed override void PlayRewardedVideoAD()
    {
        // With no SDK call, a rewarded request always ends with a success result.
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
        // The prefix on each message identifies this network in the Unity console.
        if (msg == null || !isDebug) return;
        UnityEngine.Debug.Log("== SDKAdsMintergral ==" + msg);
    }

    #endregion
}
