using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 抖音分享回调
    /// </summary>
    public interface ILGDouYinShareCallback
    {
        void OnFail(LGDouYinShareResult shareResult);

        void OnSuc(LGDouYinShareResult shareResult);

        /// <summary>
        /// 分享的文件已保存到相册, 传回文件路径 (可能为null)
        /// </summary>
        void OnSaveAlbum(List<string> filePathList);
    }
}
