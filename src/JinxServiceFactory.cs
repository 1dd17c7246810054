/// <summary>
/// 服务工厂: 各个服务第一次取时创建, 以后都是同一个
/// </summary>
public class JinxServiceFactory
{
	/// <summary>
	/// Every caller gets the same service objects, so state held inside a service is shared by all
	/// of them. One example is the character table cached by the role service.
	/// </summary>
	private static JinxServiceFactory _sharedFactory;

	public static JinxServiceFactory SharedJinxServiceFactory()
	{
		if (_sharedFactory == null)
		{
			_sharedFactory = new JinxServiceFactory();
		}
		return _sharedFactory;
	}

	private GameStatisticsService gameStatisticsService;
	private JinxUserInfoService jinxUserInfoService;
	private JinxGameDataService jinxGameDataService;
	private JinxRewardService jinxRewardService;

	/// <summary>
	/// 游戏统计 (登录天数, 看广告次数...)
	/// </summary>
	public GameStatisticsService GetGameStatisticsService()
	{
		if (gameStatisticsService == null) { gameStatisticsService = new GameStatisticsServiceImpl(); }
		return gameStatisticsService;
	}

	/// <summary>
	/// 用户信息 (用户ID, 金币, 钻石, 鱼人币...)
	/// </summary>
	public JinxUserInfoService GetJinxUserInfoService()
	{
		// JinxRewardServiceImpl casts this to JinxUserInfoServiceImpl to reach the nurse pill
		// counters, so the instance created here must stay that class.
		if (jinxUserInfoService == null) { jinxUserInfoService = new JinxUserInfoServiceImpl(); }
		return jinxUserInfoService;
	}

	/// <summary>
	/// 游戏表数据 (多语言...)
	/// </summary>
	public JinxGameDataService GetJinxGameDataService()
	{
		// JinxUserInfoServiceImpl reads the nurse exchange list through an as-cast to
		// JinxGameDataServiceImpl, so the instance created here must be that class.
		if (jinxGameDataService == null) { jinxGameDataService = new JinxGameDataServiceImpl(); }
		return jinxGameDataService;
	}

	/// <summary>
	/// 发放奖励
	/// </summary>
	public JinxRewardService GetJinxRewardService()
	{
		// The reward service calls back into this factory on every grant to reach the user info,
		// weapon, equipment, hair and player services.
		if (jinxRewardService == null) { jinxRewardService = new JinxRewardServiceImpl(); }
		return jinxRewardService;
	}

	private NewbieGuideService newbieGuideService;

	/// <summary>
	/// 新手引导
	/// </summary>
	public NewbieGuideService GetNewbieGuideService()
	{
		if (newbieGuideService == null) { newbieGuideService = new NewbieGuideServiceImpl(); }
		return newbieGuideService;
	}

	/// <summary>
	/// 本地设置 (语言...)
	/// </summary>
	public GameDataLocal GetGameDataLocal()
	{
		// Not cached here: it returns GameDataLocalImpl's own shared instance, the same one
		// JinxLocalizationUIShow reads directly.
		return GameDataLocalImpl.SharedGameDataLocal();
	}

	private TimeService timeService;
	private JinxSignInService jinxSignInService;
	private RoleService jinxRoleService;
	private WeaponService weaponService;
	private EquipmentService equipmentService;
	private HairService hairService;
	private JinxPlayerService jinxPlayerService;
	private JinxEventService jinxEventService;

	/// <summary>
	/// 按服务器时间判断每天一次的事
	/// </summary>
	public TimeService GetTimeService()
	{
		// Sign-in and the daily nurse counters both use this one TimeService, each with its own
		// key strings.
		if (timeService == null) { timeService = new TimeService(); }
		return timeService;
	}

	/// <summary>
	/// 签到
	/// </summary>
	public JinxSignInService GetJinxSignInService()
	{
		if (jinxSignInService == null) { jinxSignInService = new JinxSignInServiceImpl(); }
		return jinxSignInService;
	}

	/// <summary>
	/// 角色与特惠礼包
	/// </summary>
	public RoleService GetJinxRoleService()
	{
		// GetDefaultCharacter fetches the player and statistics services from this factory on each
		// call, so its result follows the current character id.
		if (jinxRoleService == null) { jinxRoleService = new JinxRoleServiceImpl(); }
		return jinxRoleService;
	}

	/// <summary>
	/// 武器
	/// </summary>
	public WeaponService GetWeaponService()
	{
		// The weapon, equipment and hair services are the stores the reward service writes item
		// rewards into.
		if (weaponService == null) { weaponService = new JinxWeaponServiceImpl(); }
		return weaponService;
	}

	/// <summary>
	/// 服装
	/// </summary>
	public EquipmentService GetEquipmentService()
	{
		if (equipmentService == null) { equipmentService = new JinxEquipmentServiceImpl(); }
		return equipmentService;
	}

	/// <summary>
	/// 发型
	/// </summary>
	public HairService GetHairService()
	{
		if (hairService == null) { hairService = new JinxHairServiceImpl(); }
		return hairService;
	}

	/// <summary>
	/// 玩家 (当前角色)
	/// </summary>
	public JinxPlayerService GetJinxPlayerService()
	{
		// Equipment rewards and the role service both read the current character id from here.
		if (jinxPlayerService == null) { jinxPlayerService = new JinxPlayerServiceImpl(); }
		return jinxPlayerService;
	}

	/// <summary>
	/// 活动信息
	/// </summary>
	public JinxEventService GetJinxEventService()
	{
		if (jinxEventService == null) { jinxEventService = new JinxEventServiceImpl(); }
		return jinxEventService;
	}

	private FunctionOpenService functionOpenService;

	/// <summary>
	/// 功能开放, 预加载关卡
	/// </summary>
	public FunctionOpenService GetFunctionOpenService()
	{
		// The FunctionOpenService interface is backed here by UnlockFunctionImpl.
		if (functionOpenService == null) { functionOpenService = new UnlockFunctionImpl(); }
		return functionOpenService;
	}

	private JinxGiftService jinxGiftService;

	/// <summary>
	/// 礼包
	/// </summary>
	public JinxGiftService GetJinxGiftService()
	{
		// JinxGiftServiceImpl parses Resources/JinxGift in its constructor, so the table is read
		// on the first call here and not again.
		if (jinxGiftService == null) { jinxGiftService = new JinxGiftServiceImpl(); }
		return jinxGiftService;
	}

	private JinxCharacterDataService jinxCharacterDataService;

	/// <summary>
	/// 角色表
	/// </summary>
	public JinxCharacterDataService GetJinxCharacterData()
	{
		if (jinxCharacterDataService == null) { jinxCharacterDataService = new JinxCharacterDataService(); }
		return jinxCharacterDataService;
	}

	private FeverLevelManager feverLevelManager;

	/// <summary>
	/// 狂热关卡 (每次进入狂热换下一个)
	/// </summary>
	public FeverLevelManager GetFeverLevelManager()
	{
		// One FeverLevelManager lives for the whole process, so whatever it tracks carries over
		// between all callers.
		if (feverLevelManager == null) { feverLevelManager = new FeverLevelManager(); }
		return feverLevelManager;
	}
}
