using UnityEngine;

/// <summary>
/// 旧版通用提示: 交给 JinxCommonPopup 的简单弹窗显示
/// </summary>
public class ConmonPop
{
	//UI_GENERAL_POP 通知数据里提示文字的键
	public const string GENERAL_MESSAGE_KEY = "GENERAL_MESSAGE_KEY";

	//在 position 处显示一行提示; isLocalPosition 为 false 时 position 是世界坐标
	public static void passShowSimpleMessage(Component sender, Vector3 position, string message, bool isLocalPosition)
	{
		JinxCommonPopup popup = JinxCommonPopup.jinxCommonPopupInstance;
		popup.ShowSimplePopup(message);
		if (isLocalPosition)
		{
			popup.SimplePanel.transform.localPosition = position;
		}
		else
		{
			popup.SimplePanel.transform.position = position;
		}
	}
}
