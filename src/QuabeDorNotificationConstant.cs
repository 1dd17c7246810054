/// <summary>
/// 地面颜色通知名, 值是 GamePlaneColor 响应的方法名
/// </summary>
public class QuabeDorNotificationConstant
{
	//数据 "Planecolor": Color
	public const string Notify_Change_PlaneColorTexture = "NotifyChangePlaneColorTexture";
	//数据 "ShowPlane": bool
	public const string Notify_Show_PlaneColorTexture = "ShowThePlaneColor";
}
