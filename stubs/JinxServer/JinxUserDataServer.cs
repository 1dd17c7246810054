// Stand-in for the game's user-data server (the save endpoint JinxHttpClien posts to): no network; it keeps each body it is sent, by URL.
using System.Collections.Generic;
using UnityEngine;

namespace JinxServer
{
	public static class JinxUserDataServer
	{
		// URL → the bodies sent there, oldest first.
		public static readonly Dictionary<string, List<string>> Received = new Dictionary<string, List<string>>();

		static JinxUserDataServer()
		{
			EngineStandIn.ResetHooks += () => Received.Clear();
		}

		// Keeps the body; answers whether it was taken (only this machine's address answers).
		public static bool Post(string url, string body)
		{
			if (!url.StartsWith("http://127.0.0.1"))
			{
				return false;
			}
			if (!Received.ContainsKey(url))
			{
				Received.Add(url, new List<string>());
			}
			Received[url].Add(body);
			return true;
		}
	}
}
