/// <summary>
/// 导航到的页面
/// </summary>
public enum NavigationStep
{
	/// <summary>
	/// NavigationController matches these names against child object names, so renaming one stops
	/// its page from showing.
	/// </summary>
	HOME_PAGE,
	PUSH_MAP_PAGE,      //推图 (总进) 界面
	PET_MARKET,         //宠物商城
	PET_BOOK_PAGE,      //宠物图鉴
	EVENT_MARKET,       //活动商店
	EVENT_DETAIL_PAGE,  //活动赛详情
}
