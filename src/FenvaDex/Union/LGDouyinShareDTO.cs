/*
 * Wraps the Java share request used by LightGameSDK.DouYinShare. The constructor creates the Java
 * DTO and stores the activity, the setters write its fields, and GetDouyinDTO hands the object to
 * the SDK call. The nested DyMicroAPPInfo wraps a separate Java object that is configured through
 * setter methods rather than fields, and SetDyMicroAPPInfo attaches it. The nested Type enum
 * chooses between picture and video sharing.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 抖音分享
    /// </summary>
    public sealed class LGDouyinShareDTO
    {
        private AndroidJavaObject shareDTO;
        public LGDouyinShareDTO()
        {
            shareDTO = new AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO");
            if (shareDTO != null)
            {
                shareDTO.Set("activity", LightGameSDK.GetActivity());
            }

        }
        /// <summary>
        /// 获取图片或视频的存储目录
        /// </summary>
        public static String GetBaseDir()
        {
            // GetBaseDir builds a fresh Java DTO only to call the static getShareFilePath on its
            // class; it reads no fields from any existing share request.
            AndroidJavaObject douyinObj = new AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO");
            return douyinObj.CallStatic<string>("getShareFilePath");
        }
        /// <summary>
        /// 设置分享的本地视频路径 存储文件目录通过LGDouyinShareDTO.GetBaseDir()获取
        /// </summary>
        public void AddFilePath(string filePath)
        {
            if (shareDTO == null)
            {
                return;
            }
            // Reads the Java list held in pathList, appends the path to it and writes the same
            // reference back, so paths build up in call order.
            AndroidJavaObject pathList = shareDTO.Get<AndroidJavaObject>("pathList");
            pathList.Call<bool>("add", filePath);
            shareDTO.Set("pathList", pathList);
        }
        /// <summary>
        /// 设置分享类型
        /// </summary>
        public void SetShareType(Type type)
        {
            if (shareDTO == null)
            {
                return;
            }

            // Starts from the Java VIDEO constant and switches only for PICTURE, so Type.VIDEO and
            // any unlisted value both send VIDEO.
            AndroidJavaClass shareClass = new AndroidJavaClass("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO$Type");
            AndroidJavaObject shareTypeEnum = shareClass.GetStatic<AndroidJavaObject>("VIDEO");
            // Inside this class Type means the nested enum, not System.Type, even with the using
            // System directive above.
            if (type == Type.PICTURE)
            {
                shareTypeEnum = shareClass.GetStatic<AndroidJavaObject>("PICTURE");
            }
            shareDTO.Set("type", shareTypeEnum);
        }

        /// <summary>
        /// 设置回跳应用页面，需要设置应用包下className
        /// </summary>
        public void SetBackClass(string backClassPath)
        {
            shareDTO.Set("backClassName", backClassPath);
        }

        /// <summary>
        /// 设置抖音分享微应用链接  
        /// </summary>
        public void SetDyMicroAPPInfo(DyMicroAPPInfo dyMicroAPPInfo)
        {
            shareDTO.Set("dyMicroAppInfo", dyMicroAPPInfo.GetAndroidJavaObject());
        }

        internal AndroidJavaObject GetDouyinDTO()
        {
            return shareDTO;
        }

        public class DyMicroAPPInfo
        {
            private AndroidJavaObject dyMicroAPPInfo;
            /// <summary>
            /// Unlike the outer DTO, these values are passed to Java setter methods through Call
            /// rather than written as fields.
            /// </summary>
            public DyMicroAPPInfo()
            {
                dyMicroAPPInfo = new AndroidJavaObject("com.fenvadex.sdk.open.aweme.base.DYMicroAppInfo");
            }

            /// <summary>
            /// 设置分享中参数-标题
            /// </summary>
            /// <param name="title"></param>
            public void SetAppTitle(string title)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppTitle", title);

            }
            /// <summary>
            /// 设置分享中参数-描述
            /// </summary>
            /// <param name="description"></param>
            public void SetDescription(string description)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setDescription", description);

            }
            /// <summary>
            /// 设置point到微应用页的参数
            /// </summary>
            public void SetAppId(string appId)
            {
                if(dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppId", appId);
            }

            /// <summary>
            /// 设置point到微应用页的参数
            /// </summary>
            public void SetAppUrl(string appUrl)
            {
                if(dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppUrl", appUrl);
            }

            internal AndroidJavaObject GetAndroidJavaObject()
            {
                return dyMicroAPPInfo;
            }
        }


        /// <summary>
        /// Mapped to the Java Type constants by name in SetShareType.
        /// </summary>
        public enum Type
        {
            PICTURE,
            VIDEO
        }
    }
}
