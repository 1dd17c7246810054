/// <summary>
/// 分数倍率详情页
/// </summary>
public class ScoreMultipleDetailController
{
	//UI_SCORE_MULTIPLE_DETAIL_SHOW 通知数据的键: 是否从活动赛详情页打开
	public const string IS_EVENT_DETAIL_PAGE = "IS_EVENT_DETAIL_PAGE";
}
