/// <summary>
/// 武器升级表的一行 (按等级排): 升级要花的金币
/// </summary>
public class WeaponUpgradeInfo
{
	public int enhanceCurrencyCost;
}
