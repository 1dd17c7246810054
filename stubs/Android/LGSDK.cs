// Stand-in for the Java side of the LightGame SDK (LGSDK): init with its config, float window, screen record, Douyin and AI-edited shares.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
	[JavaClass("com.ss.union.game.sdk.LGSDK")]
	public static class LGSDK
	{
		// What the SDK was set up with (null before init).
		public static LGConfig Config;
		// What the device offers (a device without screen recording answers the check with an error).
		public static bool ScreenRecordSupported = true;
		public static bool PermissionRequested;
		public static bool FloatWindowShown;
		public static bool Recording;
		public static string LastRecordFilePath;
		// Paths handed to Douyin, in order (AI-edited videos with their edited path).
		public static readonly List<string> SharedPaths = new List<string>();
		static int records;
		static readonly LGAdManager adManager = new LGAdManager();

		static LGSDK()
		{
			EngineStandIn.ResetHooks += () =>
			{
				Config = null; ScreenRecordSupported = true; PermissionRequested = FloatWindowShown = Recording = false;
				LastRecordFilePath = null; SharedPaths.Clear(); records = 0;
			};
		}

		public static void init(ApplicationContext context, LGConfig config)
		{
			Config = config;
		}

		public static void requestPermissionIfNecessary(ApplicationContext context)
		{
			PermissionRequested = true;
		}

		public static LGAdManager getAdManager()
		{
			return adManager;
		}

		public static void create(UnityActivity activity, int x, int y)
		{
			FloatWindowShown = true;
		}

		public static void destroy()
		{
			FloatWindowShown = false;
		}

		public static LGResult checkSupScreenReocrd(UnityActivity activity)
		{
			return ScreenRecordSupported ? new LGResult(0, null) : new LGResult(-1, "screen record not supported");
		}

		// START/PAUSE/RESUME answer success; STOP ends the record and hands back its file.
		public static void screenRecordOperate(UnityActivity activity, LGScreenRecordOperate operate, AndroidJavaProxy callback)
		{
			if (!ScreenRecordSupported)
			{
				callback.Invoke("onFail", new object[] { checkSupScreenReocrd(activity) });
				return;
			}
			LGResult result = new LGResult(0, null);
			if (operate == LGScreenRecordOperate.STOP)
			{
				records++;
				LastRecordFilePath = "/sdcard/Android/data/lightgame/record_" + records + ".mp4";
				result.recordFilePath = LastRecordFilePath;
				Recording = false;
			}
			else
			{
				Recording = operate != LGScreenRecordOperate.PAUSE;
			}
			callback.Invoke("onSuc", new object[] { result });
		}

		public static void douYinShare(AndroidJavaProxy callback, LGDouYinShareDTO shareDTO)
		{
			if (shareDTO.pathList.size() == 0)
			{
				callback.Invoke("onFail", new object[] { new LGResult(-1, "no file to share") });
				return;
			}
			foreach (object path in shareDTO.pathList.items) SharedPaths.Add(path.ToString());
			callback.Invoke("onSuc", new object[] { new LGResult(0, null) });
		}

		public static void aiEditorVideoShare(LGAIVideoEditorShareDTO shareDTO, AndroidJavaProxy callback)
		{
			if (string.IsNullOrEmpty(shareDTO.inputVideoPath))
			{
				callback.Invoke("onFail", new object[] { new LGResult(-1, "no input video") });
				return;
			}
			callback.Invoke("onEditingProgress", new object[] { 100 });
			LGResult result = new LGResult(0, null);
			result.aiEditedVideoPath = shareDTO.inputVideoPath.Replace(".mp4", "_ai.mp4");
			if (shareDTO.dyShareAfterEditedVideo) SharedPaths.Add(result.aiEditedVideoPath);
			callback.Invoke("onSuc", new object[] { result });
		}
	}

	[JavaClass("com.ss.union.gamecommon.LGConfig$Builder")]
	public sealed class LGConfigBuilder
	{
		readonly LGConfig config = new LGConfig();
		public LGConfigBuilder appID(string appID) { config.appID = appID; return this; }
		public LGConfigBuilder appName(string appName) { config.appName = appName; return this; }
		public LGConfigBuilder mChannel(string channel) { config.channel = channel; return this; }
		public LGConfig build() { return config.Copy(); }
	}

	public sealed class LGConfig
	{
		public string appID, appName, channel;
		internal LGConfig Copy() { return (LGConfig)MemberwiseClone(); }
	}

	// The result objects of the record and share calls (error number and message, and what each hands back).
	public sealed class LGResult
	{
		readonly int errNo;
		readonly string errMsg;
		public string recordFilePath;
		public string aiEditedVideoPath;
		public bool stayInDouYin;

		public LGResult(int errNo, string errMsg) { this.errNo = errNo; this.errMsg = errMsg; }
		public int getErrNo() { return errNo; }
		public string getErrMsg() { return errMsg; }
	}

	[JavaClass("com.ss.union.sdk.videoshare.dto.enums.LGScreenRecordOperate")]
	public enum LGScreenRecordOperate { START, PAUSE, RESUME, STOP }

	[JavaClass("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO")]
	public sealed class LGDouYinShareDTO
	{
		public UnityActivity activity;
		public JavaArrayList pathList = new JavaArrayList();
		public LGDouYinShareType type = LGDouYinShareType.VIDEO;
		public string backClassName;
		public DYMicroAppInfo dyMicroAppInfo;

		public static string getShareFilePath() { return "/sdcard/Android/data/lightgame/share/"; }
	}

	[JavaClass("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO$Type")]
	public enum LGDouYinShareType { PICTURE, VIDEO }

	[JavaClass("com.fenvadex.sdk.open.aweme.base.DYMicroAppInfo")]
	public sealed class DYMicroAppInfo
	{
		public string appTitle, description, appId, appUrl;
		public void setAppTitle(string v) { appTitle = v; }
		public void setDescription(string v) { description = v; }
		public void setAppId(string v) { appId = v; }
		public void setAppUrl(string v) { appUrl = v; }
	}

	[JavaClass("com.ss.union.sdk.videoshare.dto.LGAIVideoEditorShareDTO")]
	public sealed class LGAIVideoEditorShareDTO
	{
		public UnityActivity activity;
		public string inputVideoPath;
		public bool dyShareAfterEditedVideo;
		public string backClassName;
		public DYMicroAppInfo dyMicroAppInfo;
	}
}
