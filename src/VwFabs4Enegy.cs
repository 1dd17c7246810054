/*
 * Fades this view in and out on the UI alpha hide and show notifications, tweening curAlpha to 0
 * or 1 and passing each tweened value to SetAlpha.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core.Easing;

public class VwFabs4Enegy : ViewEffect
{
	/// <summary>
	/// HOTween finds this property by the name "curAlpha", so renaming it breaks both tweens.
	/// </summary>
	public float curAlpha{set; get;}

	public override void Call4Init()
	{
		base.Call4Init ();
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.JINX_UI_ALPHA_HIDE);
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.JINX_UI_ALPHA_SHOW);
	}
	
	private void JinxUiAlphaHide(Notification notif)
	{
		float time = (float)notif.data["time"];
		HOTween.To(this, time,new TweenParms().Prop("curAlpha",0).OnUpdate(OnUpdateAlpha));
	}
	
	private void JinxUiAlphaShow(Notification notif)
	{
		float time = (float)notif.data["timeShow"];
		HOTween.To(this, time,new TweenParms().Prop("curAlpha",1).OnUpdate(OnUpdateAlpha));
	}
	
	private void OnUpdateAlpha()
	{
		SetAlpha(curAlpha);
	}
}
