/*
 * Wraps a Java reward video ad object supplied by other code and lets C# show it, attach listeners
 * and read how the ad reacts to a click. Showing is posted to the Android UI thread through the
 * current activity. Listener setters wrap the C# interface in an AndroidJavaProxy. The interaction
 * proxy queues every event through UnityDispatcher.PostTask instead of running the game's handler
 * inside the Java call.
 */
#region

using System;
using UnityEngine;

#endregion

namespace FenvaDex.Union
{
    public sealed class LGRewardVideoAd : IDisposable
    {
        private AndroidJavaObject rewardVideoAdObj;

        internal LGRewardVideoAd(AndroidJavaObject rewardVideoAdObj)
        {
            this.rewardVideoAdObj = rewardVideoAdObj;
        }

        public void ShowRewardVideoAd()
        {
            if (rewardVideoAdObj == null)
            {
                return;
            }
            // The show call is wrapped in a runnable and posted with runOnUiThread, because
            // Android view work belongs on the UI thread. This method returns before the ad is
            // actually shown.
            AndroidJavaObject activity = LightGameSDK.GetActivity();
            AndroidJavaRunnable action = () => rewardVideoAdObj.Call("showRewardVideoAd", activity);
            activity.Call("runOnUiThread", action);
        }

        public void SetInteractionCallback(ILGRewardAdInteractionCallback interactionCallback)
        {
            // Each call builds a new proxy whose onXxx method names must match the Java
            // InteractionCallback interface, since calls are matched by name.
            LGRewardAdInteractionCallback c = new LGRewardAdInteractionCallback(interactionCallback);
            rewardVideoAdObj.Call("setInteractionCallback", c);
        }

        public void SetDownloadCallback(ILGAppDownloadCallback downloadCallback)
        {
            LGAppDownloadCallback c = new LGAppDownloadCallback(downloadCallback);
            rewardVideoAdObj.Call("setDownloadCallback", c);
        }

        public LGAdInteractionType GetInteractionType()
        {
            var rewardAdInteractionType = rewardVideoAdObj.Call<AndroidJavaObject>("getInteractionType");
            if (rewardAdInteractionType != null)
            {
                // The Java object is reduced to its getIndex integer. For example, index 4 maps to
                // DOWNLOAD, while 0, 1 or anything above 5 falls back to UNKNOWN, as does a null
                // Java result.
                var index = rewardAdInteractionType.Call<int>("getIndex");
                return Obj2InteractionType(index);
            }
            return LGAdInteractionType.UNKNOWN;
        }

        public void SetShowDownLoadBar(bool show)
        {
            rewardVideoAdObj.Call("setShowDownLoadBar", show);
        }

        private LGAdInteractionType Obj2InteractionType(int index)
        {
            switch (index)
            {
                case 2:
                    return LGAdInteractionType.BROWSER;
                case 3:
                    return LGAdInteractionType.LANDING_PAGE;
                case 4:
                    return LGAdInteractionType.DOWNLOAD;
                case 5:
                    return LGAdInteractionType.DIAL;
                default:
                    return LGAdInteractionType.UNKNOWN;
            }
        }

        public void Dispose()
        {
        }

        #region 激励视频回调

        private sealed class LGRewardAdInteractionCallback : AndroidJavaProxy
        {
            private readonly ILGRewardAdInteractionCallback callback;

            public LGRewardAdInteractionCallback(ILGRewardAdInteractionCallback callback) : base(
                "com.ss.union.sdk.ad.type.LGRewardVideoAd$InteractionCallback")
            {
                this.callback = callback;
            }

            public void onAdShow()
            {
                // Each event is queued with UnityDispatcher.PostTask, so the handler runs later
                // from that queue rather than inside this Java callback.
                UnityDispatcher.PostTask(() => { callback.OnAdShow(); });
            }

            public void onAdVideoBarClick()
            {
                UnityDispatcher.PostTask(() => { callback.OnAdVideoBarClick(); });
            }

            public void onAdClose()
            {
                UnityDispatcher.PostTask(() => { callback.OnAdClose(); });
            }

            public void onVideoComplete()
            {
                UnityDispatcher.PostTask(() => { callback.OnVideoComplete(); });
            }

            public void onVideoError()
            {
                UnityDispatcher.PostTask(() => { callback.OnVideoError(); });
            }

            public void onRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
            {
                // The reward flag, amount and name are captured by the closure and delivered
                // unchanged when the queued task runs.
                UnityDispatcher.PostTask(() => { callback.OnRewardVerify(rewardVerify, rewardAmount, rewardName); });
            }
        }

        #endregion
    }
}
