/*
 * Carries the screen recording operation, which LightGameSDK.ScreenRecordOperate maps to the
 * matching Java enum constant.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGScreenRecordDTO
    {
        public LGScreenRecordDTO()
        {
        }
        /// <summary>
        /// 设置录屏操作类型
        /// </summary>
        public LGScreenRecordOperate Operate { get; set; }

    }
}
