/*
 * Shared error fields for SDK results: ParseAndroidObj reads the code and message through Java
 * getter methods. Subclasses hide it with their own ParseAndroidObj, which calls this one. A null
 * Java result leaves Errno at 0 and ErrMsg null.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGSDKBaseResult
    {
        public LGSDKBaseResult()
        {
        }
        /// <summary>
        /// 错误码
        /// </summary>
        public int Errno {get;set;}
        /// <summary>
        /// 错误信息
        /// </summary>
        public String ErrMsg {get ;set;}
        
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            if(androidJavaObject == null)
            {
                return;
            }
            Errno = androidJavaObject.Call<int>("getErrNo");
            ErrMsg = androidJavaObject.Call<String>("getErrMsg");
        }
    }
}
