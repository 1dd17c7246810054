using System.Collections.Generic;

/// <summary>
/// 一个关卡 (障碍花样): 名字和它依次用到的预制体名
/// </summary>
public class LevelData
{
	public string levelName;
	public List<string> prefabNames = new List<string>();
}
