/// <summary>
/// 引导介绍页的种类: 巨怪, 飞怪和飞檐走壁
/// </summary>
public enum GuideType
{
	HUGEMONSTER,
	FLYMONSTERANDFYZB
}
