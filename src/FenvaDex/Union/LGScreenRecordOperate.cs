/*
 * Screen-recording actions, numbered from 0: start, pause, resume, stop.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// 录屏操作类型
    /// </summary>
    public enum LGScreenRecordOperate
    {
        START = 0,
        PAUSE,
        RESUME,
        STOP
    }
}
