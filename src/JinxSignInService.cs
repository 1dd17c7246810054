/// <summary>
/// 签到
/// </summary>
public interface JinxSignInService
{
	/// <summary>
	/// 已经签到的天数
	/// </summary>
	int GetNewSignInTotalDays();
	void AddNewSignInTotalDays();
	/// <summary>
	/// 今天还能签到: 今天 (服务器日期) 还没签过, 签到表还有没签的天
	/// </summary>
	bool CanSigUp();
	/// <summary>
	/// 按编号记的连续次数 (武器试用: 按武器编号记看广告的次数)
	/// </summary>
	int GetLianxuSigninDays(int id);
	void AddLianxuSigninDays(int id);
}
