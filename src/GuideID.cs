/// <summary>
/// 飞怪和飞檐走壁教程的引导ID (与 GuideCategory.FLYMONSTERANDFYZB1-3 相同)
/// </summary>
public enum GuideID
{
	//进入教程, 强制
	GUIDE_FORCEFUL_PREMISSION_OF_FMANDYFZB = GuideCategory.FLYMONSTERANDFYZB1,
	//教学对话
	TEACH_FLY_MONSTOR_AND_FYZB = GuideCategory.FLYMONSTERANDFYZB2,
	//完成, 两个名字同一个值
	GUIDE_FLY_MONSTOR_AND_FYZB = GuideCategory.FLYMONSTERANDFYZB3,
	GUIDE_FLYMOSTOR_AND_FYZB = GuideCategory.FLYMONSTERANDFYZB3
}
