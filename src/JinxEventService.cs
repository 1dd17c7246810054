/// <summary>
/// 活动信息
/// </summary>
public interface JinxEventService
{
	/// <summary>
	/// 活动表里这个编号的活动; 没有时 null
	/// </summary>
	JinxEventInfo GetJinxEventInfoById(int eventId);
}
