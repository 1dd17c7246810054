/*
 * Loads each entry of the EventData JSON resource into an EventInfo when constructed. It then
 * finds events by id and works out an event's status from the current server time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 本地的活动赛表 Resources/EventData.json, 状态按服务器时间算
/// </summary>
public class EventLocalService
{
	private List<EventInfo> events = new List<EventInfo>();

	public EventLocalService()
	{
		JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>("EventData").text);
		for (int i = 0; i < data.Count; i++)
		{
			EventInfo info = new EventInfo();
			info.eventId = (int)data[i]["eventId"];
			info.eventType = (int)data[i]["eventType"];
			info.startTime = DateTime.Parse((string)data[i]["startTime"]);
			info.endTime = DateTime.Parse((string)data[i]["endTime"]);
			info.windowStartHour = (int)data[i]["windowStartHour"];
			info.windowEndHour = (int)data[i]["windowEndHour"];
			events.Add(info);
		}
	}

	public EventInfo GetAssignEventInfo(int eventId)
	{
		// Returns null when no entry has the id; if ids repeat, the first one in file order wins.
		return events.Find(e => e.eventId == eventId);
	}

	public JinxEventStatus GetEventStatus(EventInfo eventInfo)
	{
		DateTime now = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
		if (now < eventInfo.startTime)
		{
			return JinxEventStatus.NOT_ACTIVE;
		}
		if (now >= eventInfo.endTime)
		{
			return JinxEventStatus.CLOSED;
		}
		// The checks run in order, so an event before its start is NOT_ACTIVE whatever the hour.
		// The window is half-open: with hours 10 and 22, 21:59 is inside and 22:00 is not. A start
		// hour not below the end hour never matches.
		if (now.Hour < eventInfo.windowStartHour || now.Hour >= eventInfo.windowEndHour)
		{
			return JinxEventStatus.NOT_IN_WINDOW;
		}
		return JinxEventStatus.ACTIVE;
	}
}
