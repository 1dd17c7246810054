using UnityEngine;

/// <summary>
/// 开局前的道具页: 选好道具后开始一局
/// </summary>
public class ToolControler : MonoBehaviour
{
	//从主页开局
	public void StartGameNormal()
	{
		GameStarter.SharedGameStarter.StartJinxNormalGame();
	}

	//从推图界面开局
	public void StartGamePushMap()
	{
		GameStarter.SharedGameStarter.StartJinxNormalGame();
	}
}
