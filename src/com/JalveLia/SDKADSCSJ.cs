/*
 * Plays ads through the LightGameSDK ad manager as one component on the shared ad object. A show
 * call passes the busy and interval gate, opens a play in the base class, then loads a rewarded
 * video with the reward or interstitial code ID read from GameGate settings. The loaded ad reports
 * back through the interaction callbacks here. A load error, a video error or a close each ends in
 * FinishPlay, which disposes the ad, stamps the finish time and hands the result to the base
 * class.
 */
using System;
using FenvaDex.Union;
using LitJson;
using UnityEngine;

namespace com.JalveLia
{
    /// <summary>
    /// 穿山甲(CSJ)广告, 通过小游戏中台 LightGameSDK 播放. 激励和插屏都加载激励视频广告, 只是代码位
    /// 不同 (GameGateSettings: CSJRewardCodeID, CSJInterstitialCodeID): 激励要奖励验证通过后关闭才算
    /// 成功, 插屏关闭即成功.
    /// </summary>
    public class SDKADSCSJ : BaseSDKads, ILGRewardAdInteractionCallback
    {
        #region 初始化、释放

        /// <summary>
        /// Cached component, filled by the getter below.
        /// </summary>
        private static SDKADSCSJ _instance;

        /// <summary>
        /// Log writes nothing unless this is true.
        /// </summary>
        protected bool isDebug;

        //两次播放之间的最短间隔 (秒)
        private float m_limit_sec;
        /// <summary>
        /// A value of -1 means no play has finished yet, which lets the first play skip the
        /// interval check.
        /// </summary>
        private float lastFinishTime = -1f;

        private string rewardCodeID = string.Empty;
        private string interstitialCodeID = string.Empty;

        private LightGameSDK lightGameSDK = new LightGameSDK();
        private LGRewardVideoAd rewardVideoAd;

        //当前播放是否激励视频, 是否已通过奖励验证
        private bool isRewardPlay;
        private bool isRewardVerified;

        //AD总数量创建
        public static SDKADSCSJ sharedInstance {
            get {
                if (_instance == null) {
                    // Reuses a component already on the carrier before adding one, so the carrier
                    // holds a single instance.
                    _instance = gobjAD.GetComponent<SDKADSCSJ>();
                    if (_instance == null) {
                        _instance = gobjAD.AddComponent<SDKADSCSJ>();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// 设置播放间隔并读取代码位
        /// </summary>
        public void Init(float limitSec)
        {
            // Until Init runs, the interval is 0 and both code IDs are empty strings.
            m_limit_sec = limitSec;
            InitAbsCallback();
        }

        //初始化回调
        public sealed override void InitAbsCallback()
        {
            JsonData settings = GameGate.sharedInstance.Settings;
            // These casts throw if a key is missing from the settings JSON or its value is not a
            // string.
            rewardCodeID = (string)settings["CSJRewardCodeID"];
            interstitialCodeID = (string)settings["CSJInterstitialCodeID"];
            Log("init reward " + rewardCodeID + ", interstitial " + interstitialCodeID);
        }

        #endregion

        #region 播放

        public void showRewardedVideoAD(Action callFuncSuccess, Action<string> callFuncFail)
        {
            if (!CanPlay(callFuncFail)) return;
            // The play is opened before loading because FinishPlay ignores results while no play
            // is open; otherwise it would drop the load's outcome.
            _StartPlayAD(callFuncSuccess, callFuncFail);
            PlayRewardedVideoAD();
        }

        public void showInterstitialVideoAD(Action callFuncSuccess, Action<string> callFuncFail)
        {
            if (!CanPlay(callFuncFail)) return;
            _StartPlayAD(callFuncSuccess, callFuncFail);
            PlayInterstitialVideoAD();
        }

        //激励视频
        public sealed override void PlayRewardedVideoAD()
        {
            isRewardPlay = true;
            LoadAD(rewardCodeID);
        }

        //插屏视频
        public sealed override void PlayInterstitialVideoAD()
        {
            isRewardPlay = false;
            LoadAD(interstitialCodeID);
        }

        /// <summary>
        /// 正在播放, 或离上次播放结束不到间隔时间, 直接回调失败
        /// </summary>
        private bool CanPlay(Action<string> callFuncFail)
        {
            string msg = null;
            // A busy state is checked before the interval. For example, with a limit of 30 and a
            // last finish at 100 s, a call at 120 s is refused and one at 130 s passes.
            if (IsPlaying)
            {
                msg = "AD is playing";
            }
            else if (lastFinishTime >= 0 && Time.realtimeSinceStartup - lastFinishTime < m_limit_sec)
            {
                msg = "AD too frequent";
            }
            if (msg == null) return true;
            Log(msg);
            if (callFuncFail != null) callFuncFail(msg);
            return false;
        }

        private void LoadAD(string codeID)
        {
            // Reset for each load so that a verification from an earlier ad cannot count for this
            // one.
            isRewardVerified = false;
            LGRewardVideoAdDTO adDTO = new LGRewardVideoAdDTO();
            adDTO.SetCodeID(codeID);
            adDTO.SetVideoPlayOrientation(LGBaseConfigAdDTO.ORIENTATION_VERTICAL);
            adDTO.SetRewardName("reward");
            adDTO.SetRewardAmount(1);
            lightGameSDK.GetADManager().LoadRewardVideoAd(adDTO, OnRewardVideoAdLoad, OnRewardVideoAdError);
        }

        private void OnRewardVideoAdLoad(LGRewardVideoAd ad)
        {
            rewardVideoAd = ad;
            rewardVideoAd.SetInteractionCallback(this);
            rewardVideoAd.ShowRewardVideoAd();
        }

        private void OnRewardVideoAdError(int code, string message)
        {
            Log("load error " + code + " " + message);
            FinishPlay(false, message);
        }

        //结束本次播放, 只结束一次
        private void FinishPlay(bool isSuccess, string msg)
        {
            // Guards against ending the same play twice, for example a video error followed by a
            // close.
            if (!IsPlaying) return;
            // The ad is disposed and the finish time stamped before _CBackMsg runs the callbacks,
            // so a callback that asks for another ad meets the interval gate.
            if (rewardVideoAd != null)
            {
                rewardVideoAd.Dispose();
                rewardVideoAd = null;
            }
            lastFinishTime = Time.realtimeSinceStartup;
            _CBackMsg(isSuccess, msg);
        }

        #endregion

        #region 激励视频回调

        public void OnAdShow()
        {
            Log("OnAdShow");
        }

        public void OnAdVideoBarClick()
        {
            Log("OnAdVideoBarClick");
        }

        public void OnAdClose()
        {
            Log("OnAdClose");
            // A rewarded play closed before verification counts as a failure; an interstitial
            // succeeds on any close.
            if (isRewardPlay && !isRewardVerified)
            {
                FinishPlay(false, "AD closed without reward");
                return;
            }
            FinishPlay(true, string.Empty);
        }

        public void OnVideoComplete()
        {
            Log("OnVideoComplete");
        }

        public void OnVideoError()
        {
            // Ends the play as a failure at once, so FinishPlay ignores a close that arrives
            // afterwards.
            FinishPlay(false, "AD video error");
        }

        public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
        {
            Log("OnRewardVerify " + rewardVerify + " " + rewardAmount + " " + rewardName);
            // Only recorded here; the outcome is decided when the ad closes.
            isRewardVerified = rewardVerify;
        }

        #endregion

        #region 调试

        //日志
        private void Log(object msg)
        {
            if (msg == null || !isDebug) return;
            UnityEngine.Debug.Log("== SDKADSCSJ ==" + msg);
        }

        #endregion
    }
}
