/*
 * Plain data row filled by the event table loader. A key missing from the JSON leaves an empty
 * string rather than null.
 */
using System;

/// <summary>
/// 活动信息, 时间都是字符串 (DateTime.Parse 可读的格式)
/// </summary>
[Serializable]
public class JinxEventInfo
{
	public string event_id = string.Empty;
	public string event_type = string.Empty;
	public string event_type_count = string.Empty;
	public string show_time = string.Empty;
	public string start_time = string.Empty;
	public string end_time = string.Empty;
	public string delet_time = string.Empty;
}
