using UnityEngine;
using LitJson;

/// <summary>
/// 主角表 Resources/Players.json: 按主角 id 排的数组 (name, topStar, 3dmodel, desc, skill)
/// </summary>
public class PlayerDataProvider
{
	private static JsonData players;

	public static JsonData getPlayers()
	{
		if (players == null)
		{
			players = JsonMapper.ToObject(Resources.Load<TextAsset>("Players").text);
		}
		return players;
	}
}
