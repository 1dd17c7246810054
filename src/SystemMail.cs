/// <summary>
/// 系统邮件 (MailData 表的一行, 或每日赠送)
/// </summary>
public class SystemMail
{
	public int id;
	public string name;
	public string description;
	//通知类邮件, 没有礼物可领
	public bool isNotification;
	public string text;
	public string giftType;
	public int giftCount;
	//"0" 发给所有人
	public string targetOpenId;
}
