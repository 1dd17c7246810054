/// <summary>
/// 新手引导收到的输入: 点击 (对话框), 滑动 (路上的操作)
/// </summary>
public enum InputType
{
	CLICK,
	SLICE
}
