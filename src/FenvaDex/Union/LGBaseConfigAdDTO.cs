/*
 * Base for the ad request wrappers. Each subclass constructor creates its own Java DTO and stores
 * it in JavaObject, and the shared setters here write Java fields on it by name. Every setter
 * returns without effect while JavaObject is null, so calls made before a subclass has set it are
 * dropped without notice.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGBaseConfigAdDTO
    {
        /// <summary>
        /// Values for SetVideoPlayOrientation, which passes its int through without checking it
        /// against these two.
        /// </summary>
        public const int ORIENTATION_VERTICAL  = 1;
        public const int ORIENTATION_HORIZONTAL = 2;
        public  enum AdType {

         TYPE_NATIVE_BANNER= 1,
        /// <summary>
        /// 
        /// <para>
        /// 全屏视频
        /// </para>
        /// 
        /// </summary>
        TYPE_FULL_SCREEN_VIDEO= 8,
        /// <summary>
        /// 
        /// <para>
        /// 激励视频
        /// </para>
        /// 
        /// </summary>
        TYPE_REWARD_VIDEO  = 7,
            }

        /// <summary>
        /// Assigned by each subclass constructor; while it is null every setter below does nothing.
        /// </summary>
        internal AndroidJavaObject JavaObject
        {
            get; set;
        }

        /// <summary>
        /// 设置广告代码位id
        /// </summary>
        /// <param name="codeID"></param>
        public void SetCodeID(string codeID)
        {
            if (JavaObject != null)
            {
                JavaObject.Set("codeID", codeID);
            }
        }
        /// <summary>
        /// 设置期望拉取的图片大小
        /// </summary>
        public void SetExpectedImageSize(ExpectedImageSize ImageSize)
        {
            // A null size is ignored just like a missing Java object, so no Java size object is
            // created in either case.
            if (JavaObject == null || ImageSize == null)
            {
                return;
            }
            // Builds the Java nested ExpectedImageSize through its (width, height) constructor;
            // for example new ExpectedImageSize(1080, 1920) sends 1080 and then 1920.
            AndroidJavaObject ImageSizeObj = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGBaseConfigAdDTO$ExpectedImageSize", ImageSize.Width, ImageSize.Height);
            JavaObject.Set("expectedImageSize", ImageSizeObj);

        }
        /// <summary>
        /// 是否支持拉取应用打开广告 某些广告位的场景可以使用该参数，如开屏、Banner、插屏。拉取应用打开广告同时能拉取应用内广告及应用下载广告
        /// </summary>
        public void SetSupDeepLink(bool supDeepLink)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("supDeekLink", supDeepLink);
        }
        /// <summary>
        /// 一次请求广告的数量 默认值为1
        /// </summary>
        public void SetRequestAdCount(int count)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("requestAdCount", count);
        }

        /// <summary>
        /// 视频播放时的横竖屏控制，只在视频广告类型生效
        /// || ORIENTATION_VERTICAL：垂直
        /// || ORIENTATION_HORIZONTAL：水平
        /// </summary>
        public void SetVideoPlayOrientation(int orientation)
        {
            if (JavaObject != null)
            {
                JavaObject.Set("videoPlayOrientation", orientation);
            }
        }

        /// <summary>
        /// Plain C# holder of the requested width and height. Its int values go into a new Java
        /// object only inside SetExpectedImageSize, so changing it after that call does not reach
        /// the Java DTO.
        /// </summary>
        public class ExpectedImageSize
        {
            public ExpectedImageSize(int width, int height)
            {
                Width = width;
                Height = height;
            }
            /// <summary>
            /// 
            /// <para>
            /// 期望图片宽
            /// </para>
            /// 
            /// </summary>
            public int Width
            {
                get; set;
            }
            /// <summary>
            /// 
            /// <para>
            /// 期望图片高
            /// </para>
            /// 
            /// </summary>
            public int Height
            {
                get; set;
            }
        }

    }
}
