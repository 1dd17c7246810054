/*
 * Callback for an AI edit-and-share request: progress while editing, then a success or a failure
 * with its result.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// AI剪辑视频并分享的回调
    /// </summary>
    public interface ILGAIVideoEditorShareCallback
    {
        void OnFail(LGAIVideoEditorShareResult editorShareResult);

        void OnSuc(LGAIVideoEditorShareResult editorShareResult);

        /// <summary>
        /// 剪辑进度 0-100
        /// </summary>
        void OnEditingProgress(int progress);
    }
}
