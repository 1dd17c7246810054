/*
 * Builds the Java request object for the AI video editing share and fills its fields one setter at
 * a time. LightGameSDK.AIEditorVideoShare later passes the object returned by GetAndroidJavaObject
 * to the SDK. The constructor must run first, because it creates the Java object and stores the
 * current activity on it.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAIVideoEditorShareDTO
    {
        private AndroidJavaObject editShareDTO;

        public LGAIVideoEditorShareDTO()
        {
            editShareDTO = new AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGAIVideoEditorShareDTO");
            if (editShareDTO != null)
            {
                // The activity comes from LightGameSDK.GetActivity, which looks it up once and
                // then reuses the cached object.
                editShareDTO.Set<AndroidJavaObject>("activity", LightGameSDK.GetActivity());
            }
        }

        public void SetInputVideoPath (string inputVideoPath)
        {
            editShareDTO.Set<string>("inputVideoPath", inputVideoPath);
        }

        public void SetDyShareAfterEditoredVideo(bool share)
        {
            editShareDTO.Set<bool>("dyShareAfterEditedVideo", share);
        }

        public void SetBackClass(string backClassPath)
        {
            editShareDTO.Set<string>("backClassName", backClassPath);
        }

        public void SetDyMicroAPPInfo(LGDouyinShareDTO.DyMicroAPPInfo dyMicroAPPInfo)
        {
            editShareDTO.Set<AndroidJavaObject>("dyMicroAppInfo", dyMicroAPPInfo.GetAndroidJavaObject());
        }

        public AndroidJavaObject GetAndroidJavaObject()
        {
            return editShareDTO;
        }
    }
}
