using UnityEngine;

/// <summary>
/// 玩家, PlayerPrefs 记当前角色 (没有记过时是 0 号角色)
/// </summary>
public class JinxPlayerServiceImpl : JinxPlayerService
{
	public const string DEFAULT_CHARACTER_ID_KEY = "JINX_DEFAULT_CHARACTER_ID";

	public int GetDefaultCharacterID()
	{
		return PlayerPrefs.GetInt(DEFAULT_CHARACTER_ID_KEY, 0);
	}
}
