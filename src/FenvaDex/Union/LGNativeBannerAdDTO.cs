/*
 * Native banner ad request: creates the matching Java DTO in JavaObject and sets its context to
 * the current activity, so the inherited setters can fill it.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 原生banner广告
    /// </summary>
    public sealed class LGNativeBannerAdDTO : LGBaseConfigAdDTO
    {
        public LGNativeBannerAdDTO ()
        {
            JavaObject = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGNativeBannerAdDTO");
            if (JavaObject != null)
            {
                JavaObject.Set("context", LightGameSDK.GetActivity());
            }
        }
    }
}
