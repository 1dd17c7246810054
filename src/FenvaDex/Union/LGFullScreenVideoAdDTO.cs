/*
 * Full-screen video ad request. The constructor creates the matching Java DTO in JavaObject and
 * sets its context to the current activity, after which the inherited setters apply to it.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 全屏视频广告
    /// </summary>
    public sealed class LGFullScreenVideoAdDTO : LGBaseConfigAdDTO
    {
        public const int DEFAULT_EXPECTED_IMAGE_WIDTH = 1080;
        public const int DEFAULT_EXPECTED_IMAGE_HEIGHT = 1920;
        public LGFullScreenVideoAdDTO()
        {
            JavaObject = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGFullScreenVideoAdDTO");
            Debug.Log("LGFullScreenVideoAdDTO"+JavaObject);

            if (JavaObject != null)
            {
                JavaObject.Set("context", LightGameSDK.GetActivity());
            }
        }

    }
}
