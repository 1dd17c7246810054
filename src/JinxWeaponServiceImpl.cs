/*
 * Stores the chosen weapon, ownership flags and trial flags in PlayerPrefs, and reads levels,
 * score multipliers and upgrade costs from a JSON table loaded once from Resources.
 * GetWeaponByWeaponId builds a fresh Weapon on each call from the table row plus the saved flags.
 * GetDefaultWeapon and getOwnWeaponmaxlevel both go through it, so no weapon state is cached apart
 * from the parsed table. Each setter writes one key and saves at once.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 武器, 每个值一个 PlayerPrefs key (后面接武器编号)
/// 
/// 武器表 Resources/JinxWeaponData.json: DefaultWeaponId (开始就有的武器), Weapons[], UpgradeInfos[]
/// </summary>
public class JinxWeaponServiceImpl : WeaponService
{
	public const string WEAPON_TABLE_PATH = "JinxWeaponData";
	public const string DEFAULT_WEAPON_KEY = "JINX_DEFAULT_WEAPON_ID";
	public const string WEAPON_OWN_KEY = "JINX_WEAPON_OWN_";
	public const string WEAPON_TRY_KEY = "JINX_WEAPON_TRY_";

	private JsonData weaponTable;

	private JsonData WeaponTable
	{
		get
		{
			// The table is parsed on first use only; if the TextAsset is missing, reading its text
			// throws here.
			if (weaponTable == null)
			{
				weaponTable = JsonMapper.ToObject(Resources.Load<TextAsset>(WEAPON_TABLE_PATH).text);
			}
			return weaponTable;
		}
	}

	private int StartWeaponId
	{
		get { return (int)WeaponTable["DefaultWeaponId"]; }
	}

	/// <summary>
	/// 试用结束且没有拥有的武器不再是默认武器, 换回开始就有的武器
	/// </summary>
	public Weapon GetDefaultWeapon()
	{
		Weapon weapon = GetWeaponByWeaponId(PlayerPrefs.GetInt(DEFAULT_WEAPON_KEY, StartWeaponId));
		// A saved weapon that was never bought and whose trial has ended falls back to the start
		// weapon. The saved key itself is left unchanged.
		return weapon.isOwned || weapon.isTry ? weapon : GetWeaponByWeaponId(StartWeaponId);
	}

	/// <summary>
	/// 表里没有的编号返回 null
	/// </summary>
	public Weapon GetWeaponByWeaponId(int weaponId)
	{
		JsonData weapons = WeaponTable["Weapons"];
		for (int i = 0; i < weapons.Count; i++)
		{
			if ((int)weapons[i]["weaponId"] == weaponId)
			{
				Weapon weapon = new Weapon();
				weapon.startlevel = (int)weapons[i]["startlevel"];
				weapon.level = weapon.startlevel;
				// The JSON number is unboxed as double and then narrowed to float.
				weapon.scoreMultiplier = (float)(double)weapons[i]["scoreMultiplier"];
				// The table's start weapon counts as owned even with no saved key; any other id
				// needs its key set to 1 by SetWeaponIsOwned.
				weapon.isOwned = weaponId == StartWeaponId || PlayerPrefs.GetInt(WEAPON_OWN_KEY + weaponId, 0) == 1;
				// 试用时间 (商品编号 "W003") 到了就不再是试用
				weapon.isTry = PlayerPrefs.GetInt(WEAPON_TRY_KEY + weaponId, 0) == 1
					&& !JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().isEndTryClothTime("W" + weaponId.ToString("000"));
				return weapon;
			}
		}
		return null;
	}

	public void SetDefaultWeaponAndIsNotNew(int weaponId)
	{
		// Only the id is saved here; whether that weapon is still owned or on trial is checked
		// later by GetDefaultWeapon.
		PlayerPrefs.SetInt(DEFAULT_WEAPON_KEY, weaponId);
		PlayerPrefs.Save();
	}

	public void SetWeaponIsTryOrNot(int weaponId, bool isTry)
	{
		PlayerPrefs.SetInt(WEAPON_TRY_KEY + weaponId, Convert.ToInt32(isTry));
		PlayerPrefs.Save();
	}

	public int getOwnWeaponmaxlevel()
	{
		int maxLevel = 0;
		JsonData weapons = WeaponTable["Weapons"];
		for (int i = 0; i < weapons.Count; i++)
		{
			Weapon weapon = GetWeaponByWeaponId((int)weapons[i]["weaponId"]);
			if (weapon.isOwned)
			{
				// Each level equals its row's startlevel, so the result is the highest start level
				// among owned weapons; the start weapon always counts as owned.
				maxLevel = Mathf.Max(maxLevel, weapon.level);
			}
		}
		return maxLevel;
	}

	/// <summary>
	/// 超过表的等级用表的最后一级
	/// </summary>
	public WeaponUpgradeInfo GetUpgradeInfo(int level)
	{
		JsonData infos = WeaponTable["UpgradeInfos"];
		// The clamp maps negative levels to the first row and levels past the end to the last one;
		// for example, with 5 rows, level 7 reads row 4.
		JsonData info = infos[Mathf.Clamp(level, 0, infos.Count - 1)];
		WeaponUpgradeInfo upgradeInfo = new WeaponUpgradeInfo();
		upgradeInfo.enhanceCurrencyCost = (int)info["enhanceCurrencyCost"];
		return upgradeInfo;
	}

	public void SetWeaponIsOwned(int weaponId)
	{
		PlayerPrefs.SetInt(WEAPON_OWN_KEY + weaponId, 1);
		PlayerPrefs.Save();
	}
}
