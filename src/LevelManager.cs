using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 关卡管理
/// 
/// 从 Resources/LevelData.json 读: "levels" 每个关卡的障碍预制体, "levelToRoad" 每个关卡铺的路段,
/// "startLevel" 开局关卡.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public const string LEVEL_DATA_PATH = "LevelData";

	public string currentLevelName;

	private Dictionary<string, LevelData> levels = new Dictionary<string, LevelData>();
	private Dictionary<string, IList<string>> levelToRoad = new Dictionary<string, IList<string>>();

	void Awake()
	{
		JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>(LEVEL_DATA_PATH).text);
		foreach (string name in data["levels"].Keys)
		{
			LevelData level = new LevelData();
			level.levelName = name;
			level.prefabNames = Names(data["levels"][name]);
			levels[name] = level;
		}
		foreach (string name in data["levelToRoad"].Keys)
		{
			levelToRoad[name] = Names(data["levelToRoad"][name]);
		}
		currentLevelName = (string)data["startLevel"];
	}

	private static List<string> Names(JsonData list)
	{
		List<string> names = new List<string>();
		for (int i = 0; i < list.Count; i++)
		{
			names.Add((string)list[i]);
		}
		return names;
	}

	/// <summary>
	/// 按名字取关卡 (狂热等其他模式用), 没有时为 null
	/// </summary>
	public LevelData GetCurrentLevelDataForOtherMode(string levelName)
	{
		LevelData level;
		if (!levels.TryGetValue(levelName, out level))
		{
			Debug.LogWarning("LevelManager: no level " + levelName);
		}
		return level;
	}

	public IDictionary<string, IList<string>> GetLevelToRoad()
	{
		return levelToRoad;
	}
}
