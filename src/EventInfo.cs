using System;

/// <summary>
/// 活动赛 (EventData 表的一项)
/// </summary>
public class EventInfo
{
	public int eventId;
	//0 日常赛, 1 周赛, 2 活动赛
	public int eventType;
	public DateTime startTime;
	public DateTime endTime;
	//每天开放的时段 [windowStartHour, windowEndHour)
	public int windowStartHour;
	public int windowEndHour;
}
