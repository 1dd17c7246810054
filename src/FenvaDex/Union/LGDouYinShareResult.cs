/*
 * Holds the outcome of a share call: ParseAndroidObj fills the base error code and message, then
 * reads the stayInDouYin field. A null Java result leaves every property at its default.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGDouYinShareResult : LGSDKBaseResult
    {
        public LGDouYinShareResult()
        {
        }

        public bool StayInDouYin { get; set; }
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            base.ParseAndroidObj(androidJavaObject);
            
            if (androidJavaObject == null)
            {
                return;
            }
            StayInDouYin = androidJavaObject.Get<Boolean>("stayInDouYin");
           
        }
    }
}
