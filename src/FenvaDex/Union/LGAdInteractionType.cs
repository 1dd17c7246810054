namespace FenvaDex.Union
{
    /// <summary>
    /// 广告交互类型 (点击广告后的行为)
    /// </summary>
    public enum LGAdInteractionType
    {
        UNKNOWN,
        /// <summary>
        /// 浏览器打开
        /// </summary>
        BROWSER,
        /// <summary>
        /// 落地页
        /// </summary>
        LANDING_PAGE,
        /// <summary>
        /// 应用下载
        /// </summary>
        DOWNLOAD,
        /// <summary>
        /// 拨打电话
        /// </summary>
        DIAL
    }
}
