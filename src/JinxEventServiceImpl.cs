/*
 * Loads the event list on the first lookup, then finds the first row whose event_id string equals
 * the number's decimal text, so an id written as 07 never matches 7.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 活动信息, 活动表 Resources/JinxEventInfo.json (LitJson)
/// </summary>
public class JinxEventServiceImpl : JinxEventService
{
	public const string EVENT_TABLE_PATH = "JinxEventInfo";

	private List<JinxEventInfo> eventInfos;

	public JinxEventInfo GetJinxEventInfoById(int eventId)
	{
		if (eventInfos == null)
		{
			eventInfos = JsonMapper.ToObject<List<JinxEventInfo>>(Resources.Load<TextAsset>(EVENT_TABLE_PATH).text);
		}
		return eventInfos.Find(info => info.event_id == eventId.ToString());
	}
}
