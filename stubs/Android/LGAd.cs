// Stand-in for the Java side of the LightGame ads: ad request DTOs, the ad manager and the rewarded video, which plays to its reward and close unless the device is offline.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
	[JavaClass("com.ss.union.sdk.ad.dto.LGBaseConfigAdDTO")]
	public class LGBaseConfigAdDTO
	{
		public UnityActivity context;
		public string codeID;
		public LGExpectedImageSize expectedImageSize;
		public bool supDeekLink;
		public int requestAdCount = 1;
		public int videoPlayOrientation;
	}

	[JavaClass("com.ss.union.sdk.ad.dto.LGBaseConfigAdDTO$ExpectedImageSize")]
	public sealed class LGExpectedImageSize
	{
		public readonly int width, height;
		public LGExpectedImageSize(int width, int height) { this.width = width; this.height = height; }
	}

	[JavaClass("com.ss.union.sdk.ad.dto.LGRewardVideoAdDTO")]
	public sealed class LGRewardVideoAdDTO : LGBaseConfigAdDTO
	{
		public string userID;
		public string rewardName;
		public int rewardAmount;
		public string extra;
	}

	[JavaClass("com.ss.union.sdk.ad.dto.LGFullScreenVideoAdDTO")]
	public sealed class LGFullScreenVideoAdDTO : LGBaseConfigAdDTO
	{
	}

	[JavaClass("com.ss.union.sdk.ad.dto.LGNativeBannerAdDTO")]
	public sealed class LGNativeBannerAdDTO : LGBaseConfigAdDTO
	{
	}

	public sealed class LGAdManager
	{
		public const int ERROR_NETWORK = -2;

		// Code ids of the ads loaded and shown, in order.
		public static readonly List<string> LoadedCodeIDs = new List<string>();
		public static readonly List<string> ShownCodeIDs = new List<string>();

		static LGAdManager()
		{
			EngineStandIn.ResetHooks += () => { LoadedCodeIDs.Clear(); ShownCodeIDs.Clear(); };
		}

		// No network: the listener gets the load error; else the loaded ad.
		public void loadRewardVideoAd(LGRewardVideoAdDTO adDTO, AndroidJavaProxy listener)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				listener.Invoke("onError", new object[] { ERROR_NETWORK, "network unavailable" });
				return;
			}
			LoadedCodeIDs.Add(adDTO.codeID);
			listener.Invoke("onRewardVideoAdLoad", new object[] { new LGRewardVideoAd(adDTO) });
		}
	}

	public sealed class LGRewardVideoAd
	{
		readonly LGRewardVideoAdDTO adDTO;
		AndroidJavaProxy interactionCallback;
		AndroidJavaProxy downloadCallback;
		public bool showDownLoadBar = true;

		internal LGRewardVideoAd(LGRewardVideoAdDTO adDTO) { this.adDTO = adDTO; }

		public void setInteractionCallback(AndroidJavaProxy callback) { interactionCallback = callback; }
		public void setDownloadCallback(AndroidJavaProxy callback) { downloadCallback = callback; }
		public void setShowDownLoadBar(bool show) { showDownLoadBar = show; }

		// A video ad: clicking it opens the landing page.
		public LGInteractionType getInteractionType() { return new LGInteractionType(3); }

		// Plays to the end: shown, video complete, reward verified, closed. The network dropping
		// before the show ends it with a video error.
		public void showRewardVideoAd(UnityActivity activity)
		{
			LGAdManager.ShownCodeIDs.Add(adDTO.codeID);
			if (interactionCallback == null) return;
			interactionCallback.Invoke("onAdShow", new object[0]);
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				interactionCallback.Invoke("onVideoError", new object[0]);
				interactionCallback.Invoke("onAdClose", new object[0]);
				return;
			}
			interactionCallback.Invoke("onVideoComplete", new object[0]);
			interactionCallback.Invoke("onRewardVerify", new object[] { true, adDTO.rewardAmount, adDTO.rewardName });
			interactionCallback.Invoke("onAdClose", new object[0]);
		}
	}

	public sealed class LGInteractionType
	{
		readonly int index;
		internal LGInteractionType(int index) { this.index = index; }
		public int getIndex() { return index; }
	}
}
