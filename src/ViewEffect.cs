/// <summary>
/// 带透明度效果的界面: Call4Init 时找到下面所有的 UIWidget, SetAlpha 一起设置透明度
/// </summary>
public class ViewEffect : ViewBase
{
	private UIWidget[] widgets = new UIWidget[0];

	public override void Call4Init()
	{
		widgets = GetComponentsInChildren<UIWidget>(true);
	}

	public void SetAlpha(float alpha)
	{
		foreach (UIWidget widget in widgets)
		{
			widget.alpha = alpha;
		}
	}
}
