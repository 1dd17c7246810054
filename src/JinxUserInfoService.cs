/// <summary>
/// 用户信息: 用户ID 与货币
/// </summary>
public interface JinxUserInfoService
{
	string GetJinxUserId();
	int GetCoinCount();
	void AddCoinCount(int count);
	int GetDiamondCount();
	void AddDiamondCount(int count);
	int GetYuRenCoinCount();
	void AddYuRenCoinCount(int count, bool needSave);
	/// <summary>
	/// 鱼人宝箱还能免费开几次
	/// </summary>
	int GetCanGetYuRenChestTimes();
	void SetCanGetYuRenChestTimes(int times);
	/// <summary>
	/// 活动还能参加几次
	/// </summary>
	int GetEventCanJoinCount();
	void SetEventCanJoinCount(int count);
}
