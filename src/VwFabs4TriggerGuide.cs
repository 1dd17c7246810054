using UnityEngine;

/// <summary>
/// 局内教程触发器 (路上的触发物体) 的基类
/// 
/// 物体名 (nmGobj) 里带着它是教程的哪一步; 物理触发时 Call4TriggerEnter, 物体隐藏
/// (路段还回对象池) 时 Call4Hide. 子类按名字调用: StartGuide 开始引导, GuideStopPlayerMove
/// 让主角停下对话, NextDriver 让主角继续跑.
/// </summary>
public class VwFabs4TriggerGuide : ViewBase
{
	//这一次显示中已处理过主角进入
	public bool isHandleEnter = false;
	public string nmGobj = string.Empty;

	public override void Call4Init()
	{
		nmGobj = gameObject.name;
	}

	void OnTriggerEnter(Collider other)
	{
		Call4TriggerEnter(other.gameObject);
	}

	void OnDisable()
	{
		Call4Hide();
	}

	public virtual void Call4TriggerEnter(GameObject gobjCollider)
	{
	}

	/// <summary>
	/// 名字带 marker 的一步: 开始引导 guideIndex (出现过的不再开始)
	/// </summary>
	protected void StartGuide(int guideIndex, string marker)
	{
		NewbieGuideService guide = JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService();
		if (nmGobj.IndexOf(marker) >= 0 && !guide.IsGuideOccured(guideIndex))
		{
			guide.SetGuideIndex(guideIndex);
		}
	}

	/// <summary>
	/// 名字带 marker 的一步: 主角停下来对话, 连击不计时
	/// </summary>
	protected void GuideStopPlayerMove(string marker)
	{
		if (nmGobj.IndexOf(marker) >= 0)
		{
			Player.sharedPlayer().roadFollower.isPaused = true;
			Player.sharedPlayer().ingamedatamanager.PauseComboEndTiming();
		}
	}

	/// <summary>
	/// 名字带 marker 的一步: 主角继续跑
	/// </summary>
	protected void NextDriver(string marker)
	{
		if (nmGobj.IndexOf(marker) >= 0)
		{
			Player.sharedPlayer().roadFollower.isPaused = false;
		}
	}
}
