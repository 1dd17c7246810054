using System;
using UnityEngine;

// 示例启动: 代替引擎创建入口物体, 加上 GameGate, 运行若干帧 (默认约 5 秒游戏时间)
public static class Program
{
	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 150;
		GameObject start = new GameObject("GameGate");
		start.AddComponent<GameGate>();
		EngineStandIn.Step(frames);
		Console.WriteLine("Ran " + frames + " frames, active scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		return 0;
	}
}
