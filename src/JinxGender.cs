/// <summary>
/// 玩家性别 (设置里的性别页)
/// </summary>
public enum JinxGender
{
	MALE,
	FEMALE,
	UNKNOW,
	SECRET
}
