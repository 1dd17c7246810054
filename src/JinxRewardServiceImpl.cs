/*
 * Sends a reward type string to the store that keeps it. Currencies go to the user-info service,
 * nurse pills go to the pill counters of the user-info implementation, and item ids are split by
 * first letter into weapon, equipment, hair and tool stores. A branch returns true when a store
 * accepted the reward; an unknown type is logged as a warning and returns false.
 */
using UnityEngine;

/// <summary>
/// 发放奖励: 按类型记到保管它的服务
/// 
/// "q000" 金币, "q001" 钻石, "yurenbi" 鱼人币 → 用户信息服务
/// 道具按前缀 (e 服装, h 发型, w 武器, t 游戏道具) 由保管它们的服务接收
/// </summary>
public class JinxRewardServiceImpl : JinxRewardService
{
	public const string COIN = "q000";
	public const string DIAMOND = "q001";
	public const string YUREN_COIN = "yurenbi";

	private JinxUserInfoService UserInfo
	{
		get { return JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService(); }
	}

	public bool CollectRewardPure(string rewardType, int count)
	{
		switch (rewardType)
		{
		case COIN:
			UserInfo.AddCoinCount(count);
			return true;
		case DIAMOND:
			UserInfo.AddDiamondCount(count);
			return true;
		case YUREN_COIN:
			// Passes needSave true, so the new yurenbi total is written to disk at once, as coins
			// and diamonds are.
			UserInfo.AddYuRenCoinCount(count, true);
			return true;
		case LOVE_GAILV:
			//蓝马尾概率按开爱心宝箱的次数涨 (JinxLoveSinginWindows 记次数), 这里不用再记
			return true;
		case NURSE_LANYAO: case NURSE_HONGYAO: case NURSE_LANHONGYAO: case NURSE_JINYAO:
			return CollectNursePill(rewardType, count);
		default:
			return CollectGoods(rewardType, count);
		}
	}

	public const string LOVE_GAILV = "gailv";

	//道具编号 t000-t003 的道具种类 (同 MarketToolBuy)
	static readonly TOOL_TYPE[] TOOL_TYPES = { TOOL_TYPE.MYSTERIOUS_BOX, TOOL_TYPE.DIE_RUSH, TOOL_TYPE.SCORE_MULTIPLIER_UP, TOOL_TYPE.LIFE_RELAY };

	/// <summary>
	/// 道具: "Wt003"/"et21_0"/"ht00_16" 是试用 (由发试用的界面开始计时), "W003" 武器, "e16_0" 服装, "h00_48" 发型,
	/// "t002" 游戏道具 (ServiceFactory 的道具服务)
	/// </summary>
	private bool CollectGoods(string rewardType, int count)
	{
		JinxServiceFactory factory = JinxServiceFactory.SharedJinxServiceFactory();
		// A type that is empty or one character long gives an empty prefix and falls through to
		// the warning. Lower-casing makes "W003" and "w003" behave alike.
		string prefix = rewardType.Length > 1 ? rewardType.Substring(0, 1).ToLower() : string.Empty;
		// A "t" in second place after w, e or h marks a trial, such as "Wt003" or "ht00_16". The
		// trial is accepted without storing anything.
		if (prefix.Length > 0 && "weh".Contains(prefix) && rewardType.Substring(1, 1).ToLower() == "t")
		{
			return true;
		}
		switch (prefix)
		{
		case "w":
			// The rest of a weapon id is parsed as its number: "W003" gives 3. count is ignored
			// for weapons, equipment and hair, which are either owned or not.
			factory.GetWeaponService().SetWeaponIsOwned(int.Parse(rewardType.Substring(1)));
			return true;
		case "e":
			// Equipment is granted to whichever character the player service reports as current.
			factory.GetEquipmentService().SetEquipmentPartIsOwn(rewardType, factory.GetJinxPlayerService().GetDefaultCharacterID());
			return true;
		case "h":
			factory.GetHairService().SetHairIsOwn(rewardType);
			return true;
		case "t":
			int tool;
			// "t002" parses to 2 and adds count of TOOL_TYPES[2]. A non-number, or an index of 4
			// or more, breaks out to the warning.
			if (int.TryParse(rewardType.Substring(1), out tool) && tool < TOOL_TYPES.Length)
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPES[tool], count);
				return true;
			}
			break;
		}
		Debug.LogWarning("JinxRewardService: no service keeps reward " + rewardType + " x" + count);
		return false;
	}

	//护士活动的四种药 (蓝, 红, 蓝红, 金)
	public const string NURSE_LANYAO = "nurse0";
	public const string NURSE_HONGYAO = "nurse1";
	public const string NURSE_LANHONGYAO = "nurse2";
	public const string NURSE_JINYAO = "nurse3";

	private bool CollectNursePill(string rewardType, int count)
	{
		// The cast relies on the factory creating JinxUserInfoServiceImpl, because the pill
		// counters are not on the interface.
		JinxUserInfoServiceImpl userInfo = (JinxUserInfoServiceImpl)UserInfo;
		switch (rewardType)
		{
		case NURSE_LANYAO:
			userInfo.AddNurseLanYaoCount(count);
			break;
		case NURSE_HONGYAO:
			userInfo.AddNurseHongYaoCount(count);
			break;
		case NURSE_LANHONGYAO:
			userInfo.AddNurseLanHongYaoCount(count);
			break;
		// default handles NURSE_JINYAO; only the four pill keys reach this method.
		default:
			userInfo.AddNurseJinYaoCount(count);
			break;
		}
		return true;
	}
}
