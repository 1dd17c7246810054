namespace FenvaDex.Union
{
    /// <summary>
    /// 日志中台数据变化回调
    /// </summary>
    public interface ILGLogDataChangeCallback
    {
        void OnIdLoaded(string did, string iid, string ssid);

        void OnIdChanged(string oldDid, string newDid, string oldIid, string newIid, string oldSsid, string newSsid);

        /// <summary>
        /// remoteConfig 为 JSON 文本, 可能为null
        /// </summary>
        void onConfigChanged(string remoteConfig);

        /// <summary>
        /// abConfig 为 JSON 文本, 可能为null
        /// </summary>
        void onAbConfigChanged(string abConfig, string vidsChanged);
    }
}
