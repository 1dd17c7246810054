/*
 * A lazily created single instance records each obtained skin id once in a comma-separated
 * PlayerPrefs string, and saves only when a new id is added.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 皮肤记录: 得到过的皮肤存一个 PlayerPrefs key (逗号分隔)
/// </summary>
public class DBSkinOpt
{
	public const string GOT_SKINS_KEY = "JINX_GOT_SKINS";

	private static DBSkinOpt _instance;

	public static DBSkinOpt instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new DBSkinOpt();
			}
			return _instance;
		}
	}

	/// <summary>
	/// 记下得到的皮肤, from: 从哪里得到的 (可为空)
	/// </summary>
	public void recordGetSkin(string skinId, string from)
	{
		string saved = PlayerPrefs.GetString(GOT_SKINS_KEY, string.Empty);
		// An empty saved string means no skins, because splitting it would give one empty entry.
		List<string> skins = saved == string.Empty ? new List<string>() : new List<string>(saved.Split(','));
		if (!skins.Contains(skinId))
		{
			skins.Add(skinId);
			PlayerPrefs.SetString(GOT_SKINS_KEY, string.Join(",", skins.ToArray()));
			PlayerPrefs.Save();
		}
		Debug.Log("DBSkinOpt: got skin " + skinId + " " + from);
	}
}
