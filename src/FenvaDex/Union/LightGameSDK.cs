/*
 * Bridges the game to the Java SDK class through one static AndroidJavaClass: it caches the
 * current activity, starts the SDK, and forwards share, screen recording, float window and ad
 * manager calls. Calls that start Java work are wrapped in an AndroidJavaRunnable and run through
 * the activity's runOnUiThread. Calls with callbacks wrap the C# callback in a private
 * AndroidJavaProxy. Each proxy parses the Java result into a C# result object on the thread that
 * invoked it and hands the user callback to UnityDispatcher.PostTask.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LightGameSDK
    {
        /// <summary>
        /// Set by GetActivity on first use and only assigned while it is null, so the first
        /// activity found is kept from then on.
        /// </summary>
        static  AndroidJavaObject activity;
        /// <summary>
        /// Created when the class is first used; every static SDK call in this class goes through
        /// it.
        /// </summary>
        static readonly AndroidJavaClass Instance = new AndroidJavaClass("com.ss.union.game.sdk.LGSDK");

        /* Ad*/
        private LGAdManager adManager;

        public LightGameSDK()
        {
			
        }

        public static AndroidJavaObject GetActivity()
        {
            // Looks up UnityPlayer.currentActivity only on the first call; later calls return the
            // cached object even if the current activity has changed.
            if (activity == null)
            {
                AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                Debug.Log("unityPlayer:" + playerClass);
                activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                Debug.Log("unityPlayer activity:" + activity);
            }

            return activity;
        }

        /// <summary>
        /// The parameter hides the static activity field; a null argument throws on the Call.
        /// </summary>
        public static AndroidJavaObject GetApplicationContext( AndroidJavaObject activity)
        {
            return activity.Call<AndroidJavaObject>("getApplicationContext");
        }

        public static void Init(LightGameConfig gameConfig)
        {
            // Only the config reference itself is checked; its Handle is passed to Java as it is.
            if (gameConfig == null)
            {
                Debug.LogError("gameConfig or teaConfig or ttAdConfig can't be null ");
                return;
            }

            // The runnable captures gameConfig and runs on the Android UI thread, so the Java init
            // may complete after Init has returned.
            AndroidJavaRunnable runnable = delegate
            {
                Instance.CallStatic("init", GetApplicationContext(GetActivity()), gameConfig.Handle);
            };

            GetActivity().Call("runOnUiThread", runnable);
        }

        public static void RequestPermissionIfNecessary()
        {
            Instance.CallStatic("requestPermissionIfNecessary", GetApplicationContext(GetActivity()));
        }

        public void DouYinShare(LGDouyinShareDTO douyinShareDTO, ILGDouYinShareCallback callback)
        {
            // Both arguments are required; if either is null the call logs an error and nothing
            // reaches Java.
            if (douyinShareDTO == null || callback == null)
            {
                Debug.LogError("LGDouyinShareDTO or ILGDouYinShareCallback can't be null ");
                return;
            }

            AndroidJavaRunnable runnable = delegate
            {
                // The proxy is built inside the runnable, so it exists only once the UI thread
                // runs the share call.
                DouYinShareCallback douyinShareCallback = new DouYinShareCallback(callback);
                Instance.CallStatic("douYinShare", douyinShareCallback,  douyinShareDTO.GetDouyinDTO());
            };

            GetActivity().Call("runOnUiThread", runnable);
        }

        public void ShowFloatWindow(int x, int y, string identfiler)
        {

            AndroidJavaObject activity = GetActivity();
            Instance.CallStatic("create", activity, x, y);
        }

        public void DismissFloatWindow(string identfiler)
        {
            Debug.Log("DismissFloatWindow---");
        }

        public void DestoryFloatWindow(string identfiler)
        {
            Instance.CallStatic("destroy");
        }

        public static LGScreenRecordResult CheckSupScreenReocrd()
        {
           // Runs synchronously on the calling thread, unlike the share and recording calls. It
           // returns a parsed result even when Java returns null, and in that case every field
           // keeps its default.
           AndroidJavaObject recordResultObj = Instance.CallStatic<AndroidJavaObject>("checkSupScreenReocrd", GetActivity());
           LGScreenRecordResult recordResult = new LGScreenRecordResult();
           recordResult.ParseAndroidObj(recordResultObj);

           return recordResult;
        }

        public void ScreenRecordOperate(LGScreenRecordDTO recordDTO, ILGScreenRecordCallback callback)
        {
            if (recordDTO == null || callback == null)
            {
                Debug.LogError("LGScreenRecordDTO or ILGScreenRecordCallback can't be null ");
                return;
            }
            // The Java enum constant is chosen on the calling thread before the runnable is
            // posted. START is the fallback, so START or any value other than PAUSE, RESUME and
            // STOP sends START; for example, Operate set to RESUME reads the Java RESUME constant.
            AndroidJavaClass operateClass = new AndroidJavaClass("com.ss.union.sdk.videoshare.dto.enums.LGScreenRecordOperate");
            AndroidJavaObject operateEnum = operateClass.GetStatic<AndroidJavaObject>("START");
            switch (recordDTO.Operate)
            {
                case LGScreenRecordOperate.PAUSE:
                    operateEnum = operateClass.GetStatic<AndroidJavaObject>("PAUSE");
                    break;
                case LGScreenRecordOperate.RESUME:
                    operateEnum = operateClass.GetStatic<AndroidJavaObject>("RESUME");
                    break;
                case LGScreenRecordOperate.STOP:
                    operateEnum = operateClass.GetStatic<AndroidJavaObject>("STOP");
                    break;
            }
            AndroidJavaRunnable runnable = delegate
            {
                ScreenRecordCallback screenCallBack = new ScreenRecordCallback(callback);
                // The activity is looked up again inside the runnable and is the same cached
                // object used above.
                Instance.CallStatic("screenRecordOperate", GetActivity(), operateEnum, screenCallBack);
            };

            GetActivity().Call("runOnUiThread", runnable);
        }

        public void AIEditorVideoShare(LGAIVideoEditorShareDTO shareDTO, ILGAIVideoEditorShareCallback callback)
        {
            if (shareDTO == null || callback == null)
            {
                Debug.LogError("LGAIVideoEditorShareDTO or ILGAIVideoEditorShareCallback can't be null ");
                return;
            }
            AndroidJavaRunnable runnable = delegate
            {
                AIVideoEditorShareCallback shareCallback = new AIVideoEditorShareCallback(callback);
                // Passes the DTO first and the proxy second, the reverse of the argument order
                // used for douYinShare.
                Instance.CallStatic("aiEditorVideoShare", shareDTO.GetAndroidJavaObject(), shareCallback);
            };

            GetActivity().Call("runOnUiThread", runnable);

        }

        public LGAdManager GetADManager()
        {
            // The Java ad manager is fetched on every call, but only the first result is wrapped;
            // later calls return that same LGAdManager.
            AndroidJavaObject adManagerObj = Instance.CallStatic<AndroidJavaObject>("getAdManager");
            if (this.adManager == null)
            {
                adManager = new LGAdManager(adManagerObj);
            }

            return adManager;
        }

        /// <summary>
        /// Copies a Java list of strings into a C# list by calling size and then get for each
        /// index. A null input returns null rather than an empty list, so OnSaveAlbum can receive
        /// null.
        /// </summary>
        private static List<string> ConvertListObj2List(AndroidJavaObject javaObject)
        {
            List<string> stringList = new List<string>();
            if (javaObject == null)
            {
                return null;
            }
            int count = javaObject.Call<int>("size");
            for (int i = 0; i < count; i++)
            {
                string filepath = javaObject.Call<string>("get", i);
                stringList.Add(filepath);
            }
            return stringList;
        }

        /// <summary>
        /// Java-side implementation of the share callback. AndroidJavaProxy dispatches by method
        /// name, so onFail, onSuc and onSaveAlbum must keep these exact names, including the
        /// lowercase first letters.
        /// </summary>
        private sealed class DouYinShareCallback : AndroidJavaProxy
        {
            private readonly ILGDouYinShareCallback douYinShareCallback;

            public DouYinShareCallback(ILGDouYinShareCallback douYinShareCallback) : base(
                "com.ss.union.sdk.videoshare.callback.LGDouYinShareCallback")
            {
                this.douYinShareCallback = douYinShareCallback;
            }

            public void onFail(AndroidJavaObject shareResultObj)
            {
                if (douYinShareCallback == null)
                {
                    return;
                }

                // The result is parsed on the Java thread that invoked the proxy, and only the
                // finished C# object is captured by the posted lambda.
                LGDouYinShareResult shareResult = new LGDouYinShareResult();
                shareResult.ParseAndroidObj(shareResultObj);
                
                UnityDispatcher.PostTask(() => douYinShareCallback.OnFail(shareResult));
            }

            public void onSuc(AndroidJavaObject shareResultObj)
            {
                if (douYinShareCallback == null)
                {
                    return;
                }

                LGDouYinShareResult shareResult = new LGDouYinShareResult();
                shareResult.ParseAndroidObj(shareResultObj);
                
                UnityDispatcher.PostTask(() => douYinShareCallback.OnSuc(shareResult));
            }

            public void onSaveAlbum (AndroidJavaObject filePathListObj)
            {
                if (douYinShareCallback == null)
                {
                    return;
                }
                
                // The list conversion runs inside the posted lambda, so the Java list is read when
                // the task runs, not when onSaveAlbum is called.
                UnityDispatcher.PostTask(() => douYinShareCallback.OnSaveAlbum(ConvertListObj2List(filePathListObj)));
            }
        }

        /// <summary>
        /// Proxy for the screen recording callback. Both methods parse into LGScreenRecordResult
        /// and post the user callback, and they return without parsing when the wrapped callback is
        /// null.
        /// </summary>
        private sealed class ScreenRecordCallback : AndroidJavaProxy
        {
            private readonly ILGScreenRecordCallback screenRecordCallback;

            public ScreenRecordCallback(ILGScreenRecordCallback screenRecordCallback) : base(
                "com.ss.union.sdk.videoshare.callback.LGScreenRecordCallback")
            {
                this.screenRecordCallback = screenRecordCallback;
            }

            public void onFail(AndroidJavaObject recordResultObj)
            {
                if (screenRecordCallback == null)
                {
                    return;
                }

                LGScreenRecordResult recordResult = new LGScreenRecordResult();
                recordResult.ParseAndroidObj(recordResultObj);
                
                UnityDispatcher.PostTask(() => screenRecordCallback.OnFail(recordResult));
            }

            public void onSuc(AndroidJavaObject recordResultObj)
            {
                if (screenRecordCallback == null)
                {
                    return;
                }

                LGScreenRecordResult recordResult = new LGScreenRecordResult();
                recordResult.ParseAndroidObj(recordResultObj);
                
                UnityDispatcher.PostTask(() => screenRecordCallback.OnSuc(recordResult));
            }
        }

        /// <summary>
        /// Proxy for the AI editing share callback. Besides the fail and success results,
        /// onEditingProgress forwards the progress integer unchanged through the dispatcher.
        /// </summary>
        private sealed class AIVideoEditorShareCallback : AndroidJavaProxy
        {
            private readonly ILGAIVideoEditorShareCallback videoEditorShareCallback;

            public AIVideoEditorShareCallback(ILGAIVideoEditorShareCallback callback) : base(
                "com.ss.union.sdk.videoshare.callback.LGAIVideoEditorShareCallback")
            {
                videoEditorShareCallback = callback;
            }

            public void onFail(AndroidJavaObject editorShareResultObj)
            {
                if (videoEditorShareCallback == null)
                {
                    return;
                }

                LGAIVideoEditorShareResult editorShareResult = new LGAIVideoEditorShareResult();
                editorShareResult.ParseAndroidObj(editorShareResultObj);
                
                UnityDispatcher.PostTask(() => videoEditorShareCallback.OnFail(editorShareResult));
            }

            public void onSuc(AndroidJavaObject editorShareResultObj)
            {
                if (videoEditorShareCallback == null)
                {
                    return;
                }

                LGAIVideoEditorShareResult editorShareResult = new LGAIVideoEditorShareResult();
                editorShareResult.ParseAndroidObj(editorShareResultObj);
                
                UnityDispatcher.PostTask(() => videoEditorShareCallback.OnSuc(editorShareResult));
            }

            public void onEditingProgress(int progress)
            {
                if (videoEditorShareCallback == null)
                {
                    return;
                }

                // progress is an int captured by value, so each posted task reports the value from
                // its own call.
                UnityDispatcher.PostTask(() => videoEditorShareCallback.OnEditingProgress(progress));
            }
        }
    }
}
