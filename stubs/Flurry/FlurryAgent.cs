// Stand-in for the Flurry analytics SDK (FlurryAgent): keeps each event it is sent, sends nothing.
using System.Collections.Generic;

public static class FlurryAgent
{
	public class LoggedEvent
	{
		public string eventId;
		public IDictionary<string, string> parameters;
		public bool timed;
	}

	// Every event logged since the engine stand-in was last reset, oldest first.
	public static readonly List<LoggedEvent> loggedEvents = new List<LoggedEvent>();

	static FlurryAgent() { UnityEngine.EngineStandIn.ResetHooks += () => loggedEvents.Clear(); }

	public static void logEvent(string eventId, IDictionary<string, string> parameters, bool timed)
	{
		loggedEvents.Add(new LoggedEvent { eventId = eventId, parameters = parameters, timed = timed });
	}
}
