// Stand-in for the Java side of the LightGame log and report helpers: keeps each event it is sent, sends nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
	[JavaClass("com.ss.union.game.sdk.LGLogManager")]
	public static class LGLogManager
	{
		// "label params" for each event (params as JSON text, or null).
		public static readonly List<string> Events = new List<string>();
		public static string UserUniqueID;
		public static int Flushes;

		static LGLogManager()
		{
			EngineStandIn.ResetHooks += () => { Events.Clear(); UserUniqueID = null; Flushes = 0; };
		}

		public static void flush() { Flushes++; }
		public static void setUserUniqueID(string id) { UserUniqueID = id; }
		public static string getUserUniqueID() { return UserUniqueID; }

		public static void onEventV3(string label, JSONObject param)
		{
			Events.Add(label + " " + (param == null ? "null" : param.ToString()));
		}

		// Asks the app for its SSIDs and extra params and appends them to the url as a query.
		public static string appendNetParams(string url, bool isApi, AndroidJavaProxy appParam)
		{
			List<string> query = new List<string>();
			foreach (AndroidJavaObject map in new[] { appParam.Invoke("getAppSSIDs", new object[] { null }), appParam.Invoke("getExtraParams", new object[0]) })
			{
				JavaHashMap m = map == null ? null : map.instance as JavaHashMap;
				if (m == null) continue;
				foreach (KeyValuePair<object, object> e in m.entries) query.Add(e.Key + "=" + e.Value);
			}
			if (query.Count == 0) return url;
			return url + (url.Contains("?") ? "&" : "?") + string.Join("&", query);
		}
	}

	[JavaClass("com.fenvadex.applog.GameReportHelper")]
	public sealed class GameReportHelper
	{
		// "event arg1 arg2 ..." for each report.
		public static readonly List<string> Reports = new List<string>();

		static GameReportHelper()
		{
			EngineStandIn.ResetHooks += () => Reports.Clear();
		}

		static void Keep(string name, params object[] args)
		{
			Reports.Add(name + " " + string.Join(" ", args));
		}

		public static void onEventPurchase(string contentType, string contentName, string contentId, int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount)
		{
			Keep("purchase", contentType, contentName, contentId, contentNumber, paymentChannel, currency, isSuccess, currencyAmount);
		}
	}
}
