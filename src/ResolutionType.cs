/// <summary>
/// 设备分辨率类型 (GameGate 按屏幕宽高判断)
/// </summary>
public enum ResolutionType
{
	Normal,
	iPad,
	iPadPro,
	iPX,
	Samsun,
	Google
}
