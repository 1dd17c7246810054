/// <summary>
/// Jinx 通知名
/// 
/// 有观察者登记的通知, 其值是观察者响应的方法名 (拼写照旧); 其余取自身的名字.
/// </summary>
public class JinXNotificationConstant
{
	#region Fever
	//HideGameobject
	public const string HIDE_GAMEOBJECT_IN_FEVER = "HideFeverGameobject";
	/// <summary>
	/// Each HIDE/SHOW pair in this region differs only in the Hide or Show word of its value.
	/// </summary>
	public const string SHOW_GAMEOBJECT_IN_FEVER = "ShowFeverGameobject";
	public const string HIDE_GAMEOBJECT_IN_GROUND = "HideGroundGameobject";
	public const string SHOW_GAMEOBJECT_IN_GROUND = "ShowGroundGameobject";
	//HideGroundMonster
	public const string HIDE_GROUND_MONSTER = "HideGroudMosnter";
	public const string SHOW_GROUND_MONSTER = "ShowGroudMosnter";
	//SNYGLightController
	public const string JINX_PLAY_SNYG_LIGHT = "JinxPlaySNYGLight";
	/// <summary>
	/// From here to the end of the region, each value equals its constant's own name.
	/// </summary>
	public const string STARTEFEVER = "STARTEFEVER";
	public const string END_FEVER = "END_FEVER";
	#endregion

	#region 主页
	//VwPart4TryClothFunc
	public const string JINX_TryCloth_ShowWindows = "ShowGobTryWindows";
	/// <summary>
	/// Every constant in this region except the first has a value equal to its own name.
	/// </summary>
	public const string JINX_ASSET_REFRESH = "JINX_ASSET_REFRESH";
	public const string JINX_REFRESH_HOME_ASSET = "JINX_REFRESH_HOME_ASSET";
	public const string JINX_HOME_PLAYER_REFRESH = "JINX_HOME_PLAYER_REFRESH";
	public const string JINX_HOME_UI_SHOW = "JINX_HOME_UI_SHOW";
	public const string JINX_HOME_TO_EVENT = "JINX_HOME_TO_EVENT";
	public const string JINX_CHECKHOMEGUIDE_NEEDSHOW = "JINX_CHECKHOMEGUIDE_NEEDSHOW";
	public const string JINX_DARKMODE_SKIPLEVEL_REFRESH = "JINX_DARKMODE_SKIPLEVEL_REFRESH";
	public const string JINX_UI_TREASURE_CHEST_PAGE_SHOW = "JINX_UI_TREASURE_CHEST_PAGE_SHOW";
	public const string MESEEAGE = "MESEEAGE";
	public const string GIFT_TO_HOME = "GIFT_TO_HOME";
	public const string DELETE_PRE_BUY_TARGET_PART = "DELETE_PRE_BUY_TARGET_PART";
	public const string SEND_MAX_LEVEL_WEAPON = "SEND_MAX_LEVEL_WEAPON";
	public const string START_GAME = "START_GAME";
	#endregion

	#region 游戏中
	/// <summary>
	/// These five values equal their constant names.
	/// </summary>
	public const string JINX_PAUSE_BTN_SHOW = "JINX_PAUSE_BTN_SHOW";
	public const string JINX_PAUSE_BTN_HIDE = "JINX_PAUSE_BTN_HIDE";
	public const string JINX_REFRESH_ATK_SHOW = "JINX_REFRESH_ATK_SHOW";
	public const string Notify_Hit_Monster = "Notify_Hit_Monster";
	public const string SHOW_CONVERSATION_SKIPBTH = "SHOW_CONVERSATION_SKIPBTH";
	//VwFabs4Enegy
	public const string JINX_UI_ALPHA_HIDE = "JinxUiAlphaHide";
	public const string JINX_UI_ALPHA_SHOW = "JinxUiAlphaShow";
	#endregion
}
