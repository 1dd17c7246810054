/*
 * Enables the Animator when JinxPlaySNYGLight runs, after Start registers for
 * JINX_PLAY_SNYG_LIGHT.
 */
using UnityEngine;

/// <summary>
///试王一滚灯光
/// </summary>
public class SNYGLightController : MonoBehaviour {

	void Start () {
		NotificationCenter.DefaultCenter.AddObserver (this, JinXNotificationConstant.JINX_PLAY_SNYG_LIGHT);	//需要播放试王一滚灯光的通知
	}

	//播放灯光动画
	public void JinxPlaySNYGLight()
	{
		gameObject.GetComponent<Animator>().enabled=true;
	}


}
