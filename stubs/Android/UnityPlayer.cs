// Stand-in for the Java side of the Unity Android player: UnityPlayer.currentActivity and the game's activity.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
	[JavaClass("com.unity3d.player.UnityPlayer")]
	public static class UnityPlayer
	{
		public static readonly UnityActivity currentActivity = new UnityActivity();
	}

	// The game's activity (the Android app runs one).
	public class UnityActivity
	{
		readonly ApplicationContext application = new ApplicationContext();

		// Notifications the activity posted (SendAndriodNotification), oldest first.
		public readonly List<string> Notifications = new List<string>();

		internal UnityActivity()
		{
			EngineStandIn.ResetHooks += () => Notifications.Clear();
		}

		public ApplicationContext getApplicationContext()
		{
			return application;
		}

		// The stand-in has one thread: the runnable runs at once.
		public void runOnUiThread(AndroidJavaRunnable runnable)
		{
			runnable();
		}

		public void SendAndriodNotification()
		{
			Notifications.Add("download");
		}
	}

	public class ApplicationContext
	{
	}
}
