/// <summary>
/// 局内教程各步的引导ID: 巨怪 (进入, 教学, 完成), 飞怪和飞檐走壁 (进入, 教学, 完成)
/// </summary>
public enum GuideCategory
{
	LARGEMONSTERINGAME1 = 22,
	LARGEMONSTERINGAME2 = 23,
	LARGEMONSTERINGAME3 = 24,
	FLYMONSTERANDFYZB1 = 25,
	FLYMONSTERANDFYZB2 = 26,
	FLYMONSTERANDFYZB3 = 27
}
