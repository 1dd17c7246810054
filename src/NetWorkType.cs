/// <summary>
/// 网络状态
/// </summary>
public enum NetWorkType
{
    //没有网络
    NoNetWork,
    //WIFI 或网线
    wifi,
    //3G/4G 流量
    MOBILE34G
}
