/// <summary>
/// 武器升级表的一级: 升到这一级要花的金币
/// </summary>
public class WeaponUpgradeInfo
{
	public int level;
	public int enhanceCurrencyCost;
}
