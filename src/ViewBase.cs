using UnityEngine;

/// <summary>
/// 界面基类: 创建时 Call4Init, 每次显示时 Call4Show; Call4Hide 由关闭按钮调用
/// </summary>
public class ViewBase : MonoBehaviour
{
	void Awake()
	{
		Call4Init();
	}

	void OnEnable()
	{
		Call4Show();
	}

	//初始化
	public virtual void Call4Init()
	{
	}

	//展示
	public virtual void Call4Show()
	{
	}

	//隐藏
	public virtual void Call4Hide()
	{
	}
}
