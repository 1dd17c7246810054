/*
 * Exposes the Java logging SDK's static LGLogManager API to C#: each public method fetches the
 * cached Java class, converts its arguments to Java types and calls a static Java method, mostly
 * of the same name. JSON text becomes org.json.JSONObject through String2JsonObj, and dictionaries
 * become java.util.HashMap through raw JNI put calls. Java JSON results come back as their
 * toString text, with an empty string when Java returns null. Two AndroidJavaProxy classes let
 * Java call back into C#: one supplies app parameters on demand during AppendNetParams, the other
 * relays identifier and config changes to an ILGLogDataChangeCallback.
 */
#region
using System;
using System.Collections.Generic;
using UnityEngine;
#endregion

namespace FenvaDex.Union
{
    /// <summary>
    ///     日志管理器，暴露日志相关操作接口。
    /// </summary>
    public sealed class LGLogManager
    {
        /// <summary>
        ///     立即发送日志 <br />
        ///     建议使用场景: <br />
        ///     1. 应用会通过 exit 方式退出； <br />
        ///     2. 应用切后台时调用。
        /// </summary>
        public static void Flush()
        {
            // Every public method starts with this same lookup and early return, giving an empty
            // string or false where a value is expected.
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("flush");
        }

        /// <summary>
        ///     对同一终端id和设备号上报的数据分配相同的用户标识。方便区分用户行为。
        /// </summary>
        public static void SetUserUniqueID(string id)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setUserUniqueID", id);
        }

        /// <summary>
        ///     添加网络参数。
        /// </summary>
        public static string AppendNetParams(string url, bool isApi, ILGAppParam appParam)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // The proxy is handed to Java, which can call getAppSSIDs or getExtraParams on it
            // while building the URL. Those calls run back into the wrapped ILGAppParam.
            return logManager.CallStatic<string>("appendNetParams", url, isApi, new LGAppParamCallback(appParam));
        }

        /// <summary>
        ///     设置自定义上报参数。
        /// </summary>
        public static void SetCustomNetParams(string key, string value)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setCustomNetParams", key, value);
        }

        /// <summary>
        ///     设置自定义header上报参数（请求header）。
        /// </summary>
        public static void SetHeaderInfo(Dictionary<string, string> custom)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // Header values go through CreateJavaObjMapFromDictionary, so each value must be JSON
            // object text. A value that fails to parse is stored as a null map value after the
            // exception is logged.
            logManager.CallStatic("setHeaderInfo", CreateJavaObjMapFromDictionary(custom));
        }

        /// <summary>
        ///     设置实验版本id（建议尽早设置）。
        /// </summary>
        public static void SetAbSrvVersion(string version)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setAbSrvVersion", version);
        }

        /// <summary>
        ///     获取实验配置项。
        /// </summary>
        public static string GetAbConfig(string key, string defaultValue)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // A null defaultValue, or one that is not valid JSON object text, leaves this null, so
            // Java receives a null default. The parse exception is only logged.
            AndroidJavaObject defaultAndroidJavaObject = null;
            try
            {
                if (defaultValue != null)
                {
                    defaultAndroidJavaObject = new AndroidJavaObject("org.json.JSONObject", defaultValue);
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            var javaObject = logManager.CallStatic<AndroidJavaObject>("getAbConfig", key, defaultAndroidJavaObject);
            // A null Java result becomes an empty string, not defaultValue. A found entry comes
            // back as its JSON text, e.g. {"color":"red"}.
            if (javaObject != null)
            {
                return javaObject.Call<string>("toString");
            }
            return string.Empty;
        }

        /// <summary>
        ///     获取所有实验配置。
        /// </summary>
        public static string GetAbConfig()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // This overload calls the Java getAbConfig with no parameters and returns the whole
            // config's JSON text, or an empty string when Java returns null.
            var javaObject = logManager.CallStatic<AndroidJavaObject>("getAbConfig");
            if (javaObject != null)
            {
                return javaObject.Call<string>("toString");
            }
            return string.Empty;
        }

        /// <summary>
        ///     获取实验版本Id。
        /// </summary>
        public static string GetAbConfigVersion()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // Unlike the JSON getters, this passes the Java string straight through, so a null
            // from Java reaches the caller as null.
            return logManager.CallStatic<string>("getAbConfigVersion");
        }


        /// <summary>
        ///     记录埋点事件。
        /// </summary>
        public static void OnEventV3(string label, string paramJson)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // using accepts a null object, so a null or unparsable paramJson sends a null JSON
            // object to Java. The wrapper is disposed only after the call returns, which releases
            // its JNI reference.
            using (var androidJavaObject = String2JsonObj(paramJson))
            {
                logManager.CallStatic("onEventV3", label, androidJavaObject);
            }
        }


        /// <summary>
        ///     日志的透传上报。
        /// </summary>
        public static void OnInternalEventV3(string event_name, string paramJson, string secondAppId,
            string secondAppName, string productType)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            using (var androidJavaObject = String2JsonObj(paramJson))
            {
                logManager.CallStatic("onInternalEventV3", event_name, androidJavaObject, secondAppId, secondAppName,
                    productType);
            }
        }
        
        /// <summary>
        ///     日志的透传上报。
        /// </summary>
        public static void OnMiscEvent(string logType, string json)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // As in OnEventV3, the parsed JSON object lives only for the duration of the Java
            // call.
            using (var androidJavaObject = String2JsonObj(json))
            {
                logManager.CallStatic("onMiscEvent", logType, androidJavaObject);
            }
        }

        /// <summary>
        ///     设置为true的话sdk会在App回退到前台时自动调用onResume，在App退后到后台时自动调用onPause。
        /// </summary>
        public static void SetAutoActiveState(bool isAutoActive)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setAutoActiveState", isAutoActive);
        }

        /// <summary>
        ///     获取是否自动调用onPause和onResume。
        /// </summary>
        public static bool GetAutoActiveState()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return false;
            }
            return logManager.CallStatic<bool>("getAutoActiveState");
        }

        /// <summary>
        ///     手动调用onPause和onResume。
        /// </summary>
        public static void ManualActivate()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("manualActivate");
        }

        /// <summary>
        ///     获取设备id。
        /// </summary>
        public static string GetDid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // Same pass-through as GetAbConfigVersion: the id comes back exactly as Java returned
            // it, which may be null.
            return logManager.CallStatic<string>("getDid");
        }

        /// <summary>
        ///     获取udid。
        /// </summary>
        public static string GetUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getUdid");
        }

        /// <summary>
        ///     获取应用内id。
        /// </summary>
        public static string GetIid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getIid");
        }

        /// <summary>
        ///     获取ssid。
        /// </summary>
        public static string GetSsid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getSsid");
        }

        /// <summary>
        ///     获取用户 ID。
        /// </summary>
        public static string GetUserUniqueID()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getUserUniqueID");
        }

        /// <summary>
        ///     获取客户端 ID。
        /// </summary>
        public static string GetClientUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getClientUdid");
        }

        /// <summary>
        ///     获取客户端 ID (OpenUdid)。
        /// </summary>
        public static string GetOpenUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getOpenUdid");
        }

        /// <summary>
        ///     注册监听日志的中台的数据变化事件。
        /// </summary>
        public static void AddDataChangeCallback(ILGLogDataChangeCallback dataChangeCallback)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // Each call wraps the listener in a new proxy, so registering the same listener twice
            // hands Java two distinct observer objects.
            var logDataChangeCallback = new LogDataChangeCallback(dataChangeCallback);
            logManager.CallStatic("addDataObserver", logDataChangeCallback);
        }

        /// <summary>
        /// Filled lazily by GetLogManager and reused by every call after that.
        /// </summary>
        private static AndroidJavaClass logManagerClass;

        /// <summary>
        /// The Java class is looked up once and kept for every later call.
        /// </summary>
        private static AndroidJavaClass GetLogManager()
        {
            return logManagerClass ?? (logManagerClass = new AndroidJavaClass("com.ss.union.game.sdk.LGLogManager"));
        }

        private static string AndroidObj2JsonStr(AndroidJavaObject javaObject)
        {
            if (javaObject == null)
            {
                return string.Empty;
            }
            return javaObject.Call<string>("toString");
        }

        /// <summary>
        /// Builds a java.util.HashMap of string keys to string values. A null dictionary yields an
        /// empty HashMap rather than null.
        /// </summary>
        private static AndroidJavaObject CreateJavaMapFromDictionary(IDictionary<string, string> parameters)
        {
            AndroidJavaObject hashMapObject = new AndroidJavaObject("java.util.HashMap");
            // put is resolved once through its JNI signature (Object, Object) -> Object and then
            // invoked directly through AndroidJNI for each entry. The previous value it returns is
            // ignored.
            IntPtr methodPut = AndroidJNIHelper.GetMethodID(hashMapObject.GetRawClass(), "put",
                "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            // One argument array is reused across entries, and both slots are overwritten before
            // each put.
            object[] args = new object[2];
            if (parameters != null)
            {
                foreach (var kv in parameters)
                {
                    // Both Java strings are disposed right after put, which drops only the C#
                    // side's JNI references; the HashMap keeps its own. For example,
                    // {"a":"1","b":"2"} yields a HashMap holding a=1 and b=2.
                    using (AndroidJavaObject k = new AndroidJavaObject("java.lang.String", kv.Key))
                    {
                        using (AndroidJavaObject v = new AndroidJavaObject("java.lang.String", kv.Value))
                        {
                            args[0] = k;
                            args[1] = v;
                            AndroidJNI.CallObjectMethod(hashMapObject.GetRawObject(),
                                methodPut, AndroidJNIHelper.CreateJNIArgArray(args));
                        }
                    }
                }
            }

            // The caller receives the HashMap wrapper, and nothing here disposes it.
            return hashMapObject;
        }

        /// <summary>
        /// Same as CreateJavaMapFromDictionary, except that each value is parsed as a JSON object
        /// rather than stored as a plain string.
        /// </summary>
        private static AndroidJavaObject CreateJavaObjMapFromDictionary(Dictionary<string, string> parameters)
        {
            AndroidJavaObject hashMapObject = new AndroidJavaObject("java.util.HashMap");
            IntPtr methodPut = AndroidJNIHelper.GetMethodID(hashMapObject.GetRawClass(), "put",
                "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            object[] args = new object[2];
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> kv in parameters)
                {
                    using (AndroidJavaObject k = new AndroidJavaObject("java.lang.String", kv.Key))
                    {
                        args[0] = k;
                        // A value that is null or not JSON object text becomes null here. For
                        // example, {"k":"[1,2]"} stores k with a null value because JSONObject
                        // rejects an array.
                        args[1] = String2JsonObj(kv.Value);
                        AndroidJNI.CallObjectMethod(hashMapObject.GetRawObject(),
                            methodPut, AndroidJNIHelper.CreateJNIArgArray(args));
                    }
                }
            }

            return hashMapObject;
        }

        /// <summary>
        /// Turns JSON object text into an org.json.JSONObject. It returns null for null input or
        /// for text the Java constructor rejects, such as "abc" or "[1]". The Java exception
        /// arrives as a C# exception and is only logged, so every caller must accept a null result.
        /// </summary>
        private static AndroidJavaObject String2JsonObj(string param)
        {
            AndroidJavaObject androidJavaObject = null;
            try
            {
                if (param != null)
                {
                    androidJavaObject = new AndroidJavaObject("org.json.JSONObject",param);
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return androidJavaObject;
        }

        /// <summary>
        /// Java-facing implementation of IAppParam. The method names must stay exactly getAppSSIDs
        /// and getExtraParams, because AndroidJavaProxy matches incoming Java calls by name.
        /// </summary>
        private sealed class LGAppParamCallback : AndroidJavaProxy
        {
            private readonly ILGAppParam callback;

            public LGAppParamCallback(ILGAppParam callback) : base("com.fenvadex.applog.IAppParam")
            {
                this.callback = callback;
            }

            /// <summary>
            /// The Java context argument is not used. A null wrapped callback yields null, while a
            /// null dictionary from the callback yields an empty HashMap.
            /// </summary>
            public AndroidJavaObject getAppSSIDs(AndroidJavaObject context)
            {
                if (callback == null)
                {
                    return null;
                }
                Dictionary<string, string> map = callback.GetAppSSIDs();
                return CreateJavaMapFromDictionary(map);
            }

            public AndroidJavaObject getExtraParams()
            {
                if (callback == null)
                {
                    return null;
                }
                Dictionary<string, string> map = callback.GetExtraParams();
                return CreateJavaMapFromDictionary(map);
            }
        }

        /// <summary>
        /// Relays Java IDataObserver notifications to an ILGLogDataChangeCallback. Each handler
        /// runs synchronously on whichever thread Java calls it from, and a null listener turns
        /// every notification into a no-op.
        /// </summary>
        private sealed class LogDataChangeCallback : AndroidJavaProxy
        {
            private readonly ILGLogDataChangeCallback dataChangeCallback;

            public LogDataChangeCallback(ILGLogDataChangeCallback dataChangeCallback) : base(
                "com.fenvadex.applog.IDataObserver")
            {
                this.dataChangeCallback = dataChangeCallback;
            }

            public void onIdLoaded(string did, string iid, string ssid)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                dataChangeCallback.OnIdLoaded(did, iid, ssid);
            }

            /// <summary>
            /// The ids arrive as old/new pairs for did, iid and ssid and are forwarded in that same
            /// order.
            /// </summary>
            public void onIdChanged(string oldDid, string newDid, string oldIid, string newIid, string oldSsid,
                string newSsid)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                dataChangeCallback.OnIdChanged(oldDid, newDid, oldIid, newIid, oldSsid, newSsid);
            }

            public void onConfigChanged(AndroidJavaObject jsonObj)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                // JSON objects cross back as their toString text, and a null object stays null, so
                // the listener must handle a null remoteConfig.
                string remoteConfig = null;
                if (jsonObj != null)
                {
                    remoteConfig = jsonObj.Call<string>("toString");
                }
                dataChangeCallback.onConfigChanged(remoteConfig);
            }

            public void onAbConfigChanged(AndroidJavaObject jsonObj, string s)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                string abConfig = null;
                if (jsonObj != null)
                {
                    abConfig = jsonObj.Call<string>("toString");
                }
                // The extra string s is forwarded unchanged after the config text.
                dataChangeCallback.onAbConfigChanged(abConfig, s);
            }
        }
    }
}
