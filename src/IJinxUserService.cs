/// <summary>
/// 用户标识与开关: open id, 本地 id, 推送与评分
/// </summary>
public interface IJinxUserService
{
	string GetUserPlayerprefsOpenKey();
	void DeleteUserPlayerprefsOpenKey();
	string GetUserLocalID();
	void DeleteLocalID();
	void SetCanSendPushRequist(bool _canSend);
	bool GetCanSendPushRequist();
	void SetGradeIsPushed(bool _canGrade);
	bool GetGradeIsPushed();
	void DeleteAll();
}
