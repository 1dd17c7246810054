/*
 * Progress, failure, completion and install events for an app downloaded from an ad. The finished
 * and installed events carry no current-byte count.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// 下载类广告的应用下载回调, 在Unity主线程调用
    /// </summary>
    public interface ILGAppDownloadCallback
    {
        void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName);

        void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName);

        void OnDownloadFinished(long totalBytes, string fileName, string appName);

        void OnInstalled(string fileName, string appName);
    }
}
