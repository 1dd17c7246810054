/*
 * Loads the whole character table on the first lookup and keeps it. An id missing from the table
 * makes the dictionary indexer throw KeyNotFoundException instead of returning null.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 角色表 Resources/JinxCharacterData.json: 角色编号 -> JinxCharacterData
/// </summary>
public class JinxCharacterDataService
{
	public const string CHARACTER_TABLE_PATH = "JinxCharacterData";

	private Dictionary<string, JinxCharacterData> characterDatas;

	public JinxCharacterData GetCharacterData(string characterId)
	{
		if (characterDatas == null)
		{
			characterDatas = JsonMapper.ToObject<Dictionary<string, JinxCharacterData>>(Resources.Load<TextAsset>(CHARACTER_TABLE_PATH).text);
		}
		return characterDatas[characterId];
	}
}
