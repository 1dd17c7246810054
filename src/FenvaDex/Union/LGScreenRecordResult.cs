/*
 * Result of a screen recording call or support check: the base error fields are parsed first, then
 * the recordFilePath field. A null Java result leaves the path null.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGScreenRecordResult : LGSDKBaseResult
    {
        public LGScreenRecordResult()
        {
        }

        /// <summary>
        /// 录屏文件路径
        /// </summary>
        public String RecordFilePath { get; set; }
        
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            base.ParseAndroidObj(androidJavaObject);
            if (androidJavaObject == null)
            {
                return;
            }
            RecordFilePath = androidJavaObject.Get<String>("recordFilePath");
        }
    }
}
