/*
 * Success or failure of a screen-recording operation, each with its LGScreenRecordResult.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// 录屏操作回调, 停止录屏成功时结果中带录屏文件路径
    /// </summary>
    public interface ILGScreenRecordCallback
    {
        void OnFail(LGScreenRecordResult recordResult);

        void OnSuc(LGScreenRecordResult recordResult);
    }
}
