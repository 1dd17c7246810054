// Stand-in for the platform app store (in-app purchases): answers unpaid unless a caller's own Pay made it pay.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Store
{
	public static class AppStore
	{
		private static readonly HashSet<string> toPay = new HashSet<string>();
		private static int transactionCount;

		static AppStore()
		{
			EngineStandIn.ResetHooks += () => toPay.Clear();
		}

		// The store knows no localized prices: the product list is never downloaded here.
		public static string GetLocalizedPrice(string productId)
		{
			return null;
		}

		// The next purchase of this product is paid (the one place a purchase can succeed).
		public static void Pay(string productId)
		{
			toPay.Add(productId);
		}

		// paid(transactionId, receipt) or failed(reason), at once.
		public static void Buy(string productId, Action<string, string> paid, Action<string> failed)
		{
			if (!toPay.Remove(productId))
			{
				failed("unpaid");
				return;
			}
			transactionCount++;
			string transactionId = "T" + transactionCount;
			paid(transactionId, "receipt:" + productId + ":" + transactionId);
		}
	}
}
