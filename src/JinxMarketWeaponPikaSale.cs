/// <summary>
/// 皮卡武器特卖: 卖的武器 (得到这把武器时活动参加次数 +1, 见 JinxMarketWeaponTry)
/// </summary>
public class JinxMarketWeaponPikaSale
{
	public const string SaleWeaponID = "W004";
}
