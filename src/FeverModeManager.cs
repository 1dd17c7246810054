/*
 * Switches fever mode on and off in response to two notifications. Entering sets isInFever and
 * startRay, moves to the next fever level, and then posts notifications that hide ground objects
 * and ground monsters, show fever objects, hide the plane colour texture and play the lights.
 * Leaving undoes each of these except the lights. The camera methods play fixed Animator states on
 * the parent object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 狂热模式
/// 
/// 收到 STARTEFEVER (主角活着且不在检查点) 进入狂热: 发射清场射线 (startRay, 第一个被隐藏的地面
/// 物体把它关掉), 隐藏地面物体和地面怪物, 显示狂热物体, 隐藏地面颜色, 播放灯光; 收到 END_FEVER
/// 全部还原. 狂热上坡/出坡的镜头动画由相机 (主角父物体) 上的 Animator 播放.
/// </summary>
public class FeverModeManager : MonoBehaviour
{
	public bool isInFever = false;
	public bool startRay = false;

	private Animator cameraAnimator;

	void Awake()
	{
		if (transform.parent != null)
		{
			cameraAnimator = transform.parent.GetComponent<Animator>();
		}
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.STARTEFEVER);
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.END_FEVER);
	}

	void STARTEFEVER()
	{
		Player player = Player.sharedPlayer();
		// A second start while already in fever, or a start while the player is dead or at a
		// checkpoint, changes nothing.
		if (isInFever || !player.alive || player.GetIsInCheckPoint())
		{
			return;
		}
		isInFever = true;
		startRay = true;
		JinxServiceFactory.SharedJinxServiceFactory().GetFeverLevelManager().NextFeverLevel();
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.HIDE_GAMEOBJECT_IN_GROUND);
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.SHOW_GAMEOBJECT_IN_FEVER);
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.HIDE_GROUND_MONSTER);
		ShowPlane(false);
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_PLAY_SNYG_LIGHT);
	}

	void END_FEVER()
	{
		// An END_FEVER with no start before it is ignored, so ground objects and monsters are not
		// shown a second time.
		if (!isInFever)
		{
			return;
		}
		isInFever = false;
		startRay = false;
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.SHOW_GAMEOBJECT_IN_GROUND);
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.HIDE_GAMEOBJECT_IN_FEVER);
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.SHOW_GROUND_MONSTER);
		ShowPlane(true);
	}

	private void ShowPlane(bool show)
	{
		Hashtable data = new Hashtable();
		data["ShowPlane"] = show;
		// The flag is sent in a Hashtable under the key "ShowPlane", which receivers must read.
		NotificationCenter.DefaultCenter.PostNotification(this, QuabeDorNotificationConstant.Notify_Show_PlaneColorTexture, data);
	}

	//狂热中冲上终点坡
	public void PlayerComeEndCameraAnimation()
	{
		PlayCamera("FeverSlopeUp");
	}

	public void PlayerComeEndCameraAnimationInNormal()
	{
		PlayCamera("NormalSlopeUp");
	}

	public void PlayerOutEndCamerAnimation()
	{
		PlayCamera("FeverSlopeOut");
	}

	public void PlayerOutEndCamerAnimationInNormal()
	{
		PlayCamera("NormalSlopeOut");
	}

	private void PlayCamera(string stateName)
	{
		if (cameraAnimator != null)
		{
			// Plays layer 0 from normalized time 0, so calling again restarts the animation. If
			// the parent has no Animator, these calls do nothing.
			cameraAnimator.Play(stateName, 0, 0f);
		}
	}
}
