/// <summary>
/// 好友邮件 (好友送的礼物)
/// </summary>
public class FriendMail
{
	public int id;
	public string giftType;
	public int giftCount;
}
