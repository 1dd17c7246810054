using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 狂热关卡
/// 
/// 狂热关卡名单在 Resources/LevelData.json 的 "feverLevels"; 每次进入狂热换下一个, 循环使用.
/// </summary>
public class FeverLevelManager
{
	private List<string> feverLevelNames = new List<string>();
	private int nowIndex = -1;

	public FeverLevelManager()
	{
		JsonData levels = JsonMapper.ToObject(Resources.Load<TextAsset>(LevelManager.LEVEL_DATA_PATH).text)["feverLevels"];
		for (int i = 0; i < levels.Count; i++)
		{
			feverLevelNames.Add((string)levels[i]);
		}
	}

	public void NextFeverLevel()
	{
		nowIndex = (nowIndex + 1) % feverLevelNames.Count;
	}

	/// <summary>
	/// 当前狂热关卡名; 名单里有带 suffix 的变体时 (如 "fever_2_f") 取它的基本名
	/// </summary>
	public string GetNowFeverLevelName(string suffix)
	{
		string name = feverLevelNames[Mathf.Max(nowIndex, 0)];
		if (!string.IsNullOrEmpty(suffix) && name.EndsWith(suffix))
		{
			name = name.Substring(0, name.Length - suffix.Length);
		}
		return name;
	}
}
