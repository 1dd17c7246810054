/*
 * Bridges the Java download listener to an ILGAppDownloadCallback. Java finds each method by its
 * exact name and signature. Each one queues the matching interface call through UnityDispatcher,
 * so it runs during a later Unity Update and not on the calling Java thread.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Proxy for the native download callback. Java calls these methods by name, and each one is
    /// reposted to the Unity side through UnityDispatcher.
    /// </summary>
    internal sealed class LGAppDownloadCallback : AndroidJavaProxy
    {
        private readonly ILGAppDownloadCallback callback;

        public LGAppDownloadCallback(ILGAppDownloadCallback callback) : base(
            "com.ss.union.sdk.ad.callback.LGAppDownloadCallback")
        {
            this.callback = callback;
        }

        public void onDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
        {
            // A null callback is accepted by the constructor; every event is then dropped here
            // instead of being queued.
            if (callback == null)
            {
                return;
            }
            // The lambda captures the arguments, so the main thread sees the values Java passed in
            // this call.
            UnityDispatcher.PostTask(() => callback.OnDownloadActive(totalBytes, currBytes, fileName, appName));
        }

        public void onDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
        {
            if (callback == null)
            {
                return;
            }
            UnityDispatcher.PostTask(() => callback.OnDownloadFailed(totalBytes, currBytes, fileName, appName));
        }

        public void onDownloadFinished(long totalBytes, string fileName, string appName)
        {
            if (callback == null)
            {
                return;
            }
            UnityDispatcher.PostTask(() => callback.OnDownloadFinished(totalBytes, fileName, appName));
        }

        public void onInstalled(string fileName, string appName)
        {
            if (callback == null)
            {
                return;
            }
            UnityDispatcher.PostTask(() => callback.OnInstalled(fileName, appName));
        }
    }
}
