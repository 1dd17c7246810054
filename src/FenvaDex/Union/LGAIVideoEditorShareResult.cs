/*
 * Holds the result of an AI video editing share, filled from the Java result by ParseAndroidObj:
 * the base error fields first, then the edited video path and the stayInDouYin flag.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAIVideoEditorShareResult : LGSDKBaseResult
    {
        public LGAIVideoEditorShareResult()
        {
        }

        public String AiEditedVideoPath { get; set; }
        public bool StayInDouYin { get; set; }
        
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            if (androidJavaObject == null)
            {
                return;
            }
            base.ParseAndroidObj(androidJavaObject);
            AiEditedVideoPath = androidJavaObject.Get<String>("aiEditedVideoPath");
            StayInDouYin = androidJavaObject.Get<bool>("stayInDouYin");
        }
    }
}
