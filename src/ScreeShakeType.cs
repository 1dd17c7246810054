/// <summary>
/// 震屏的强度, 对应相机上的动画 "ScreenShake_" + 名字
/// </summary>
public enum ScreeShakeType
{
	Normal
}
