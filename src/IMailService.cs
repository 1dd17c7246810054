using System.Collections.Generic;

/// <summary>
/// 邮件服务
/// </summary>
public interface IMailService
{
	IList<FriendMail> GetFriendMails();
	// 获取没有阅读的邮件数量
	int GetSystemMailNotReadCount();
	// 排行榜登陆每日赠送
	void AddMailGift(string name, string giftType, int giftCount);
}
