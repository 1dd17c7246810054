/// <summary>
/// 宠物 (PetGameData 表的一行, 加上玩家的等级和拥有状态)
/// </summary>
public class Pet
{
	public int id;
	public string name;
	public string desc;
	public string model;
	//品质 1-4 (C, B, A, S)
	public int quality;
	public int level;
	public bool owned;
	//true: 用钻石 (lockPrice) 购买; false: 用 onLockPriceType 的货币 (onLockPrice) 解锁
	public bool isLock;
	public int lockPrice;
	//推图到这一关开放
	public int onLockLevel;
	public int onLockPrice;
	public string onLockPriceType;
	public string skill;
}
