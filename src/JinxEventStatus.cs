/// <summary>
/// 活动赛的状态
/// </summary>
public enum JinxEventStatus
{
	NOT_ACTIVE,     //还没开始
	/// <summary>
	/// Both ACTIVE and NOT_IN_WINDOW mean the event is running. Only ACTIVE means the daily window
	/// is open.
	/// </summary>
	ACTIVE,         //进行中, 在每天的开放时段内
	NOT_IN_WINDOW,  //进行中, 但不在每天的开放时段内
	CLOSED,         //已经结束
}
