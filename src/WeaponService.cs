/// <summary>
/// 武器: 武器表, 拥有, 试用, 当前使用的武器
/// </summary>
public interface WeaponService
{
	Weapon GetDefaultWeapon();
	Weapon GetWeaponByWeaponId(int weaponId);
	/// <summary>
	/// 换上这把武器 (不再是新武器)
	/// </summary>
	void SetDefaultWeaponAndIsNotNew(int weaponId);
	void SetWeaponIsTryOrNot(int weaponId, bool isTry);
	/// <summary>
	/// 拥有的武器里最高的等级
	/// </summary>
	int getOwnWeaponmaxlevel();
	WeaponUpgradeInfo GetUpgradeInfo(int level);
	/// <summary>
	/// 得到这把武器 (奖励服务发 "W003" 这样的奖励时)
	/// </summary>
	void SetWeaponIsOwned(int weaponId);
}
