// Stand-in for the game's server clock (the time service the server answers): no network; its clock follows the engine's real time and a test can move it.
using System;

namespace JinxServer
{
	public static class JinxServerClock
	{
		static DateTime startTime = DateTime.Now;
		static TimeSpan offset = TimeSpan.Zero;

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void HookReset()
		{
			UnityEngine.EngineStandIn.ResetHooks += Reset;
		}

		// The server's time now: its start time plus the engine's real time since start, moved by Advance/Set.
		public static DateTime Now
		{
			get { return startTime + TimeSpan.FromSeconds(UnityEngine.Time.realtimeSinceStartup) + offset; }
		}

		// Tests only: move the server's clock.
		public static void Advance(TimeSpan span)
		{
			offset += span;
		}

		public static void Set(DateTime time)
		{
			offset += time - Now;
		}

		// Back to the machine's time (EngineStandIn.Reset calls this).
		public static void Reset()
		{
			startTime = DateTime.Now;
			offset = TimeSpan.Zero;
		}
	}
}
