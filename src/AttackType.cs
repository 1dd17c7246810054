/// <summary>
/// 怪物被击退的方式
/// </summary>
public enum AttackType
{
	NONE
}
