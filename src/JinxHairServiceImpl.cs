/*
 * Keeps hair ownership, trial flags and each character's chosen hair as separate PlayerPrefs keys,
 * each made of a prefix plus a hair or character id. Every setter saves at once. The ownership
 * check treats DEFAULT_HAIR as owned without reading any key.
 */
using System;
using UnityEngine;

/// <summary>
/// 发型, 每个值一个 PlayerPrefs key (后面接发型编号/角色编号)
/// 
/// 默认发型 h00_0 一开始就拥有, 也是角色没有换过时的发型
/// </summary>
public class JinxHairServiceImpl : HairService
{
	public const string DEFAULT_HAIR = "h00_0";
	public const string HAIR_OWN_KEY = "JINX_HAIR_OWN_";
	public const string HAIR_TRY_KEY = "JINX_HAIR_TRY_";
	public const string CHARACTER_HAIR_KEY = "JINX_CHARACTER_HAIR_";

	public bool GetHairIsOwn(string hairId)
	{
		return hairId == DEFAULT_HAIR || PlayerPrefs.GetInt(HAIR_OWN_KEY + hairId, 0) == 1;
	}

	public void SetHairIsTry(bool isTry, string hairId)
	{
		PlayerPrefs.SetInt(HAIR_TRY_KEY + hairId, Convert.ToInt32(isTry));
		PlayerPrefs.Save();
	}

	public void SetCharaterHair(int characterId, string hairId)
	{
		PlayerPrefs.SetString(CHARACTER_HAIR_KEY + characterId, hairId);
		PlayerPrefs.Save();
	}

	public void SetHairIsOwn(string hairId)
	{
		PlayerPrefs.SetInt(HAIR_OWN_KEY + hairId, 1);
		PlayerPrefs.Save();
	}

	public Hair GetCharaterHair(string characterKey)
	{
		Hair hair = new Hair();
		// Drops the first character of characterKey and parses the rest as the character number,
		// so a key such as "c2" reads JINX_CHARACTER_HAIR_2. With nothing stored, the result is
		// "Hair/h00_0".
		hair.hairModelName = "Hair/" + PlayerPrefs.GetString(CHARACTER_HAIR_KEY + int.Parse(characterKey.Substring(1)), DEFAULT_HAIR);
		return hair;
	}
}
