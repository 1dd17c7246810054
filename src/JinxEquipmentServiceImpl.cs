/*
 * Reads each outfit's part count from the JSON table, and ownership, try-on and worn state from
 * PlayerPrefs. Part ids are built as e + two-digit outfit id + _ + part index and parsed back to
 * the outfit id, so PartId and EquipmentIdOfPart must stay in step. The number of slots is taken
 * from outfit 0's partCount. The score multiplier sums the partMultiplier of the outfit each worn
 * slot belongs to. Every setter saves PlayerPrefs at once.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 服装, 每个值一个 PlayerPrefs key (后面接角色编号和服装件编号/部位)
/// 
/// 服装表 Resources/JinxEquipmentData.json: Equipments[] (equipmentId, partCount, partMultiplier)
/// 0 号服装是默认服装, 一开始就拥有并穿着
/// </summary>
public class JinxEquipmentServiceImpl : EquipmentService
{
	public const string EQUIPMENT_TABLE_PATH = "JinxEquipmentData";
	public const string EQUIPMENT_OWN_KEY = "JINX_EQUIPMENT_OWN_";
	public const string EQUIPMENT_TRY_KEY = "JINX_EQUIPMENT_TRY_";
	public const string EQUIPMENT_WEAR_KEY = "JINX_EQUIPMENT_WEAR_";
	const int DEFAULT_EQUIPMENT_ID = 0;

	/// <summary>
	/// Holds the table's Equipments array; it is loaded once by FindEquipment and searched
	/// linearly.
	/// </summary>
	private JsonData equipments;

	//表里这套服装, 没有时 null
	private JsonData FindEquipment(int equipmentId)
	{
		if (equipments == null)
		{
			equipments = JsonMapper.ToObject(Resources.Load<TextAsset>(EQUIPMENT_TABLE_PATH).text)["Equipments"];
		}
		for (int i = 0; i < equipments.Count; i++)
		{
			// The cast throws if an equipmentId in the table is not an integer.
			if ((int)equipments[i]["equipmentId"] == equipmentId)
			{
				return equipments[i];
			}
		}
		return null;
	}

	static string PartId(int equipmentId, int index)
	{
		// Example: outfit 3, index 1 gives e03_1. Ids of 100 or more print all their digits, e.g.
		// e100_0.
		return "e" + equipmentId.ToString("00") + "_" + index;
	}

	//"e21_0" → 21
	static int EquipmentIdOfPart(string equipmentPartId)
	{
		// Reads the digits between the leading e and the first underscore. An id without _ makes
		// IndexOf return -1, and Substring then throws.
		return int.Parse(equipmentPartId.Substring(1, equipmentPartId.IndexOf('_') - 1));
	}

	public Equipment GetEquipment(int equipmentId, int characterId)
	{
		JsonData data = FindEquipment(equipmentId);
		if (data == null)
		{
			// An unknown outfit gives null, not an empty Equipment.
			return null;
		}
		Equipment equipment = new Equipment();
		for (int i = 0; i < (int)data["partCount"]; i++)
		{
			equipment.partsList.Add(GetEquipmentPartByCharacter(PartId(equipmentId, i), characterId));
		}
		return equipment;
	}

	public EquipmentPart GetEquipmentPartByCharacter(string equipmentPartId, int characterId)
	{
		EquipmentPart part = new EquipmentPart();
		part.equipmentPartId = equipmentPartId;
		part.characterId = characterId;
		// Parts of outfit 0 count as owned without any stored key.
		part.isOwn = EquipmentIdOfPart(equipmentPartId) == DEFAULT_EQUIPMENT_ID || PlayerPrefs.GetInt(EQUIPMENT_OWN_KEY + characterId + "_" + equipmentPartId, 0) == 1;
		part.isTry = PlayerPrefs.GetInt(EQUIPMENT_TRY_KEY + characterId + "_" + equipmentPartId, 0) == 1;
		return part;
	}

	//角色 index 部位穿着的那一件
	private string GetWearPartId(int index, int characterId)
	{
		// An unset slot falls back to outfit 0's part for that index; for example, slot 2 gives
		// e00_2.
		return PlayerPrefs.GetString(EQUIPMENT_WEAR_KEY + characterId + "_" + index, PartId(DEFAULT_EQUIPMENT_ID, index));
	}

	public void SetDefaultEquipmentPart(int index, string equipmentPartId, int characterId)
	{
		// Stores any id without checking ownership. TuoXiaTryCloth relies on this to put the
		// default part back.
		PlayerPrefs.SetString(EQUIPMENT_WEAR_KEY + characterId + "_" + index, equipmentPartId);
		PlayerPrefs.Save();
	}

	public void SetEquipmentPartToTry(bool isTry, string equipmentPartId, int characterId)
	{
		PlayerPrefs.SetInt(EQUIPMENT_TRY_KEY + characterId + "_" + equipmentPartId, Convert.ToInt32(isTry));
		PlayerPrefs.Save();
	}

	public void TuoXiaTryCloth(EquipmentPart equipmentPart, int defaultvalue)
	{
		EquipmentPart now = GetEquipmentPartByCharacter(equipmentPart.equipmentPartId, equipmentPart.characterId);
		// Only an unowned part that is currently worn in slot defaultvalue is taken off. Its try
		// flag is left as stored.
		if (!now.isOwn && GetWearPartId(defaultvalue, now.characterId) == now.equipmentPartId)
		{
			SetDefaultEquipmentPart(defaultvalue, PartId(DEFAULT_EQUIPMENT_ID, defaultvalue), now.characterId);
		}
	}

	public void SetEquipmentPartIsOwn(string equipmentPartId, int characterId)
	{
		PlayerPrefs.SetInt(EQUIPMENT_OWN_KEY + characterId + "_" + equipmentPartId, 1);
		PlayerPrefs.Save();
	}

	public float GetEquipmentScoreMultiplier(int characterId)
	{
		float multiplier = 0f;
		// The slot count comes from outfit 0, so this line throws if outfit 0 is missing from the
		// table.
		int partCount = (int)FindEquipment(DEFAULT_EQUIPMENT_ID)["partCount"];
		for (int i = 0; i < partCount; i++)
		{
			// Example: slots wearing e00_0 and e03_1 add outfit 0's and outfit 3's partMultiplier.
			// An outfit id not in the table adds nothing.
			JsonData data = FindEquipment(EquipmentIdOfPart(GetWearPartId(i, characterId)));
			if (data != null)
			{
				// The double cast requires partMultiplier to be written as a decimal in the JSON.
				// LitJson reads a whole number such as 1 as int, and the cast then throws.
				multiplier += (float)(double)data["partMultiplier"];
			}
		}
		return multiplier;
	}

	public System.Collections.Generic.List<EquipmentPart> GetDefaultEquipmentParts()
	{
		// This method always describes the player's default character, unlike the methods that
		// take a characterId.
		int characterId = JinxServiceFactory.SharedJinxServiceFactory().GetJinxPlayerService().GetDefaultCharacterID();
		System.Collections.Generic.List<EquipmentPart> parts = new System.Collections.Generic.List<EquipmentPart>();
		int partCount = (int)FindEquipment(DEFAULT_EQUIPMENT_ID)["partCount"];
		for (int i = 0; i < partCount; i++)
		{
			parts.Add(GetEquipmentPartByCharacter(GetWearPartId(i, characterId), characterId));
		}
		return parts;
	}
}
