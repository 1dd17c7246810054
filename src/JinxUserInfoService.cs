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
}
