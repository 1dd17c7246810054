/// <summary>
/// 通知名
/// 
/// 通知按名字 SendMessage 给观察者, 所以有观察者登记的通知, 其值就是观察者响应的方法名;
/// 其余的 (只发送, 或作为数据的键) 取自身的名字.
/// </summary>
public class NotificationConstant
{
	#region 界面
	//EvolutionListController
	public const string UI_EVOLUTION_LIST_SHOW = "EvolutionListShow";
	//PropertyControler
	public const string UI_RANK_SHOW = "RankShow";
	/// <summary>
	/// Receivers match the string value, not the constant name, so SendMessage looks for a method
	/// named RankHide.
	/// </summary>
	public const string UI_RANK_HIDE = "RankHide";
	//KeepAspectRatioScaler
	public const string UI_ADJUST_SCREEN = "AdjustScreen";
	//EffectsPlayerEXP
	public const string UI_EFFECT_REFRESH_EXP = "EffectsRefreshExp";
	//EffectsRefreshUpgradeScore
	public const string UI_EFFECT_REFRESH_SCORE = "EffectsRefreshScore";
	/// <summary>
	/// The refresh notices in this group come in pairs with a Hide variant that appends Hide to the
	/// value, so a receiver that handles both needs two methods.
	/// </summary>
	public const string UI_EFFECT_REFRESH_SCORE_HIDE = "EffectsRefreshScoreHide";
	//EffectsRefreshUpgradeScript
	public const string UI_EFFECT_REFRESH_UPGRADE_FIRST = "EffectsRefreshUpgradeFirst";
	public const string UI_EFFECT_REFRESH_UPGRADE_FIRST_HIDE = "EffectsRefreshUpgradeFirstHide";
	public const string UI_EFFECT_REFRESH_UPGRADE_THEN = "EffectsRefreshUpgradeThen";
	public const string UI_EFFECT_REFRESH_UPGRADE_THEN_HIDE = "EffectsRefreshUpgradeThenHide";
	public const string UI_EFFECT_REFRESH_UPGRADE_FINALLY = "EffectsRefreshUpgradeFinally";
	public const string UI_EFFECT_REFRESH_UPGRADE_FINALLY_HIDE = "EffectsRefreshUpgradeFinallyHide";
	/// <summary>
	/// These values start with Effect rather than Effects like the ones above, and a receiver
	/// method must use that exact spelling.
	/// </summary>
	public const string UI_EFFECT_REFRESH_UPGRADE_ANIMATION = "EffectRefreshUpgradeAnimation";
	public const string UI_EFFECT_REFRESH_UPGRADE_ANIMATION_HIDE = "EffectRefreshUpgradeAnimationHide";
	//BookPageController
	public const string UI_PLAYER_BOOK_ACTIVE_SHOW = "PlayerBookActiveShow";
	public const string UI_PLAYER_BOOK_ACTIVE_HIDE = "PlayerBookActiveHide";
	public const string UI_PET_BOOK_ACTIVE_SHOW = "PetBookActiveShow";
	//PetPageInfo
	public const string UI_PET_REFRESH_INFO = "RefreshPetInformation";
	/// <summary>
	/// The receiver method must be named after the value, PetUpgradeDiamondPaySuccess, which is
	/// spelled differently from the constant.
	/// </summary>
	public const string UI_PET_UPGRADE_DIAMINDE_PAY_SUCCESS = "PetUpgradeDiamondPaySuccess";
	public const string UI_PET_UPGRADE_DIAMINDE_PAY_FAIL = "PetUpgradeDiamondPayFail";
	//SideButtonRefresh
	public const string UI_SIDE_BUTTON_REFRESH = "RefreshSideButton";
	public const string UI_SIDE_BUTTON_SHOW = "ShowSidePanel";
	/// <summary>
	/// This differs from hideSidePanel below only in the case of its first letter; the method
	/// lookup matches names exactly, so the two reach different methods.
	/// </summary>
	public const string UI_SIDE_BUTTON_HIDE = "HideSidePanel";
	//SideButtonMove
	public const string UI_SIDE_PANEL_HIDE = "hideSidePanel";
	//UserControl
	public const string UI_RERESH_PLAYER_ICON = "RereshPlayerIcon";
	//UpgradePrice
	public const string UI_REFRESH_UPGRADE_PRICE = "RefreshUpgradePrice";
	//DailyWelfareController
	public const string UI_SHOW_DAILY_WELFARE_PANEL = "ShowDailyWelfarePanel";

	/// <summary>
	/// From here through UI_SCORE_MULTIPLE_DETAIL_SHOW, each value equals its constant name, so the
	/// receiver method carries the constant's own name.
	/// </summary>
	public const string UI_COIN_SHORTAGE = "UI_COIN_SHORTAGE";
	public const string UI_DIAMOND_SHORTAGE = "UI_DIAMOND_SHORTAGE";
	public const string UI_GENERAL_POP = "UI_GENERAL_POP";
	public const string UI_MARKET_CARD_DAILY_WELFARE = "UI_MARKET_CARD_DAILY_WELFARE";
	/// <summary>
	/// NavigationController handles this notice; its data must carry a NavigationStep under
	/// NavigationController.CURRENT_NAVIGATION_KEY, or the handler throws.
	/// </summary>
	public const string UI_NAVIGATION_PAGE_SHOW = "UI_NAVIGATION_PAGE_SHOW";
	public const string UI_PET_REFRESH_BAG = "UI_PET_REFRESH_BAG";
	public const string UI_REFRESH_COIN_COUNT = "UI_REFRESH_COIN_COUNT";
	public const string UI_REFRESH_DIAMOND_COUNT = "UI_REFRESH_DIAMOND_COUNT";
	public const string UI_REFRESH_EVOLUTION_BIG_CARD = "UI_REFRESH_EVOLUTION_BIG_CARD";
	public const string UI_REFRESH_TOOL_COUNT = "UI_REFRESH_TOOL_COUNT";
	public const string UI_SCORE_MULTIPLE_DETAIL_SHOW = "UI_SCORE_MULTIPLE_DETAIL_SHOW";
	//JinxSignInUIDeteailPage
	public const string UI_SIGN_IN_PAGE_SHOW = "RefreshSingInUI";
	/// <summary>
	/// Although it sits under the sign-in comment, this value equals its own name, so the receiver
	/// method is HOME_PAGE_SET_YUREN_SALE_BTH.
	/// </summary>
	public const string HOME_PAGE_SET_YUREN_SALE_BTH = "HOME_PAGE_SET_YUREN_SALE_BTH";
	#endregion

	#region 邮件
	//AutoAddMailController
	public const string ADD_MAIL_BY_TIME = "AddMailByTime";
	#endregion

	#region 道具购买
	//MarketToolBuy
	public const string IO_TOOL_DIAMOND_BUY_SUCCESS = "ToolDiamondBuySuccess";
	/// <summary>
	/// This pairs with the success notice above; receivers must implement a method named
	/// ToolDiamondBuyFail.
	/// </summary>
	public const string IO_TOOL_DIAMOND_BUY_FAIL = "ToolDiamondBuyFail";
	//通知数据的键: 道具 id
	public const string TOOL_ID = "TOOL_ID";
	#endregion

	#region 游戏中
	public const string INGAME_ON_HIDE_FISH_FAR = "INGAME_ON_HIDE_FISH_FAR";
	public const string INGAME_ON_SHOW_FISH_FAR = "INGAME_ON_SHOW_FISH_FAR";
	public const string INGAME_ON_IDLE = "INGAME_ON_IDLE";
	/// <summary>
	/// ObstacleManager handles this with a parameterless method of the same name, which SendMessage
	/// still calls. That method clears the pause set by the ground-hide notice.
	/// </summary>
	public const string INGAME_ON_RESUME_OBSTACLE_MANAGER = "INGAME_ON_RESUME_OBSTACLE_MANAGER";
	public const string INGAME_ON_SWITCH_BEATTACK = "INGAME_ON_SWITCH_BEATTACK";
	public const string INGAME_REFRESH_START_EFFECT = "INGAME_REFRESH_START_EFFECT";
	public const string TOOL_IS_PLAYERGET_INGAME = "TOOL_IS_PLAYERGET_INGAME";
	#endregion
}
