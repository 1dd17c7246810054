using System;
using UnityEngine;

// 示例启动: 启动表格服务器替身 (MiDaSiSettings.json 的地址, 提供 Resources 里的表格), 代替引擎创建入口物体, 加上 GameGate, 运行若干帧 (默认约 5 秒游戏时间)
public static class Program
{
	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 150;
		TableServer.TableServer.Start(MiDaSiService.HTTP_IP + MiDaSiService.HTTP_Folder, System.IO.Path.Combine(AppContext.BaseDirectory, "Resources"));
		GameObject start = new GameObject("GameGate");
		start.AddComponent<GameGate>();
		EngineStandIn.Step(frames);
		TableServer.TableServer.Stop();
		Console.WriteLine("Ran " + frames + " frames, active scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		return 0;
	}
}
