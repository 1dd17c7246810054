/// <summary>
/// 活动赛详情页
/// </summary>
public class EventPageActiveController
{
	//导航通知数据里活动 id 的键
	public const string EVENT_ID_KEY = "EVENT_ID_KEY";
}
