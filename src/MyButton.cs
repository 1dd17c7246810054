using UnityEngine;

/// <summary>
/// 按钮
/// 
/// NGUI 点击时向按钮物体发 OnClick, 这里再按 onClickName 对 target (未设时为自身物体)
/// SendMessage, 所以界面的私有方法也能作为点击处理. isFreeze 为 true 时所有按钮都不响应
/// (播放动画, 等待广告时冻结).
/// </summary>
public class MyButton : MonoBehaviour
{
	public static bool isFreeze = false;

	//接收点击的物体
	public GameObject target;
	//点击时调用的方法名
	public string onClickName;

	void OnClick()
	{
		SendMessage();
	}

	/// <summary>
	/// 执行一次点击 (自动操作回放也从这里点按钮)
	/// </summary>
	public void SendMessage()
	{
		if (isFreeze || !enabled)
		{
			return;
		}
		if (string.IsNullOrEmpty(onClickName))
		{
			Debug.LogWarning("MyButton: " + name + " has no onClickName");
			return;
		}
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(onClickName, gameObject);
	}
}
