/// <summary>
/// 开始一局: 加载游戏场景, 局内由场景里的对象接手
/// </summary>
public class GameStarter
{
	public const string GAME_SCENE = "sceneGameMaster";

	private static GameStarter _sharedGameStarter;

	public static GameStarter SharedGameStarter
	{
		get
		{
			if (_sharedGameStarter == null)
			{
				_sharedGameStarter = new GameStarter();
			}
			return _sharedGameStarter;
		}
	}

	/// <summary>
	/// 普通开局 (挑战关卡先设好 PaTa 模式再调)
	/// </summary>
	public void StartJinxNormalGame()
	{
		MgrLoadScene.instance.GoLoadScene(GAME_SCENE);
	}
}
