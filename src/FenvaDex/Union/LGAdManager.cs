using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 广告管理器. Wraps the Java ad manager that LGSDK.getAdManager returns; get it through
    /// LightGameSDK.GetADManager.
    /// </summary>
    public sealed class LGAdManager
    {
        private AndroidJavaObject adManagerObj;

        internal LGAdManager(AndroidJavaObject adManagerObj)
        {
            this.adManagerObj = adManagerObj;
        }

        /// <summary>
        /// 加载激励视频. Exactly one of the two callbacks runs, on the Unity side: onLoad with the
        /// loaded ad (show it with ShowRewardVideoAd), or onError with the native code and message.
        /// </summary>
        public void LoadRewardVideoAd(LGRewardVideoAdDTO rewardVideoAdDTO, Action<LGRewardVideoAd> onLoad, Action<int, string> onError)
        {
            if (rewardVideoAdDTO == null || onLoad == null || onError == null)
            {
                Debug.LogError("LGRewardVideoAdDTO or its callbacks can't be null ");
                return;
            }
            RewardVideoAdListener listener = new RewardVideoAdListener(onLoad, onError);
            adManagerObj.Call("loadRewardVideoAd", rewardVideoAdDTO.JavaObject, listener);
        }

        /// <summary>
        /// onError and onRewardVideoAdLoad must keep the Java listener's method names.
        /// </summary>
        private sealed class RewardVideoAdListener : AndroidJavaProxy
        {
            private readonly Action<LGRewardVideoAd> loadCallback;
            private readonly Action<int, string> errorCallback;

            public RewardVideoAdListener(Action<LGRewardVideoAd> onLoad, Action<int, string> onError) : base(
                "com.ss.union.sdk.ad.LGAdManager$RewardVideoAdListener")
            {
                loadCallback = onLoad;
                errorCallback = onError;
            }

            public void onError(int code, string message)
            {
                UnityDispatcher.PostTask(() => errorCallback(code, message));
            }

            public void onRewardVideoAdLoad(AndroidJavaObject rewardVideoAdObj)
            {
                LGRewardVideoAd rewardVideoAd = new LGRewardVideoAd(rewardVideoAdObj);
                UnityDispatcher.PostTask(() => loadCallback(rewardVideoAd));
            }
        }
    }
}
