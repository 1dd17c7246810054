/*
 * Builds the SDK's initialization config in C# by driving a Java LGConfig$Builder through Unity's
 * Android bridge. Each Builder setter forwards one value to a Java builder method and returns the
 * same C# Builder, so calls can be chained. Build asks the Java builder for the finished config
 * and wraps it in a LightGameConfig. The LightGameConfig's Handle property gives code in this
 * assembly the raw Java object.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 小游戏中台初始化配置类
    /// </summary>
    public sealed class LightGameConfig
    {
        private AndroidJavaObject GameConfig;

        internal LightGameConfig(AndroidJavaObject GameConfig)
        {
            this.GameConfig = GameConfig;
        }

        /// <summary>
        /// Lets code in this assembly pass the wrapped Java config into other Java calls. It is
        /// null if the Java build call returned null.
        /// </summary>
        internal AndroidJavaObject Handle
        {
            get { return GameConfig; }
        }

        /// <summary>
        /// 游戏配置构建器
        /// </summary>
        public sealed class Builder
        {
            /// <summary>
            /// The Java builder accumulates every setting, and this C# class stores no values of
            /// its own, so all builder state lives on the Java side.
            /// </summary>
            AndroidJavaObject builder;

            public Builder()
            {
                // Each C# Builder owns a fresh Java builder, so two Builders never share settings.
                builder = new AndroidJavaObject("com.ss.union.gamecommon.LGConfig$Builder");
            }

            /// <summary>
            /// 是否允许登录。-需与后台配置为一致结果
            /// </summary>
            /// <param name="enable_play">默认为false。</param>
            public LightGameConfig.Builder EnablePlay(bool enable_play)
            {
                // The Java method's return value is requested as an object and then discarded.
                // Chaining continues through this C# wrapper instead.
                builder.Call<AndroidJavaObject>("enablePlay", enable_play);
                return this;
            }

            /// <summary>
            /// 是否开启AB测试（目前在安卓中台版内测阶段）。-需与后台配置为一致结果
            /// </summary>
            /// <param name="ab_version">demo不使用需要传null，多个ab实验时用文字用，分割</param>
            public LightGameConfig.Builder AbTestVersion(string ab_version)
            {
                builder.Call<AndroidJavaObject>("abTestVersion", ab_version);
                return this;
            }

            /// <summary>
            /// 应用id。 -需与后台配置为一致结果
            /// </summary>
            /// <param name="appID">应用ID。</param>
            public LightGameConfig.Builder AppID(string appID)
            {
                builder.Call<AndroidJavaObject>("appID", appID);
                return this;
            }
            /// <summary>
            /// 应用名称。-需与后台配置为一致结果
            /// </summary>
            /// <param name="name">应用名称，用于隐私权限等界面中。</param>
            public LightGameConfig.Builder AppName(string name)
            {
                builder.Call<AndroidJavaObject>("appName", name);
                return this;
            }

            /// <summary>
            /// 渠道包，可以理解为可区分的分发渠道包。-需与后台配置为一致结果
            /// </summary>
            public LightGameConfig.Builder Channel(string channel)
            {
                // The Java method name passed here is mChannel, and this string must match the
                // Java builder's method name exactly for the call to resolve.
                builder.Call<AndroidJavaObject>("mChannel", channel);
                return this;
            }

            /// <summary>
            /// 是否是付费用户
            /// </summary>
            public LightGameConfig.Builder Paid(bool paid)
            {
                builder.Call<AndroidJavaObject>("paid", paid);
                return this;
            }

            /// <summary>
            /// 性别
            /// </summary>
            public LightGameConfig.Builder Gender(int gender)
            {
                // The int is sent unchanged, and this side checks neither its range nor its
                // meaning.
                builder.Call<AndroidJavaObject>("gender", gender);
                return this;
            }

            /// <summary>
            /// 当前用户年龄
            /// </summary>
            public LightGameConfig.Builder Age(int age)
            {
                // Like Gender, the age goes out as a Java int with no check.
                builder.Call<AndroidJavaObject>("age", age);
                return this;
            }

            /// <summary>
            /// 关键词
            /// </summary>
            public LightGameConfig.Builder Keywords(string keywords)
            {
                builder.Call<AndroidJavaObject>("keywords", keywords);
                return this;
            }

            /// <summary>
            /// 透传字段
            /// </summary>
            public LightGameConfig.Builder Data(string data)
            {
                builder.Call<AndroidJavaObject>("data", data);
                return this;
            }

            /// <summary>
            /// titlebar主体颜色值（目前在安卓中台版内测阶段） -0默认 ，1白色
            /// </summary>
            public LightGameConfig.Builder TitleBarTheme(int titleBarTheme)
            {
                builder.Call<AndroidJavaObject>("titleBarTheme", titleBarTheme);
                return this;
            }

            /// <summary>
            /// 允许展示通知
            /// </summary>
            public LightGameConfig.Builder AllowShowNotify(int allowShowNotify)
            {
                builder.Call<AndroidJavaObject>("allowShowNotify", allowShowNotify);
                return this;
            }

            /// <summary>
            /// 是否开启debug模式（目前在安卓中台版内测阶段）
            /// </summary>
            public LightGameConfig.Builder Debug(bool debug)
            {
                builder.Call<AndroidJavaObject>("debug", debug);
                return this;
            }


            /// <summary>
            /// 允许开发者在锁定屏幕和锁定屏幕时展示页面
            /// </summary>
            public LightGameConfig.Builder AllowShowPageWhenScreenLock(bool allowShowPageWhenScreenLock)
            {
                builder.Call<AndroidJavaObject>("allowShowPageWhenScreenLock", allowShowPageWhenScreenLock);
                return this;
            }

            /// <summary>
            /// 直接在当前网络下启动下载而不用弹出下载提示
            /// </summary>
            public LightGameConfig.Builder DirectDownloadNetworkType(int[] directDownloadNetworkType)
            {
                // Unity converts the C# int[] into a Java int[] for this call, and the array
                // contents are not validated here.
                builder.Call<AndroidJavaObject>("directDownloadNetworkType", directDownloadNetworkType);
                return this;
            }

            /// <summary>
            /// 是否使用textureView
            /// </summary>
            public LightGameConfig.Builder UseTextureView(bool useTextureView)
            {
                builder.Call<AndroidJavaObject>("useTextureView", useTextureView);
                return this;
            }

            /// <summary>
            /// 是否支持多进程
            /// </summary>
            public LightGameConfig.Builder SupportMultiProcess(bool supportMultiProcess)
            {
                builder.Call<AndroidJavaObject>("supportMultiProcess", supportMultiProcess);
                return this;
            }

            /// <summary>
            /// 构建配置
            /// </summary>
            public LightGameConfig Build()
            {
                // Every call creates a new LightGameConfig wrapper around whatever object the Java
                // build call returns.
                AndroidJavaObject GameConfig = builder.Call<AndroidJavaObject>("build");
                return new LightGameConfig(GameConfig);
            }
        }
    }
}
