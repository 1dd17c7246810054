/*
 * Subscribes to the ground-monster hide and show notifications and toggles this object's first
 * child, keeping the object itself active.
 */
using UnityEngine;

public class HideGroundMonster : MonoBehaviour {

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.HIDE_GROUND_MONSTER);
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.SHOW_GROUND_MONSTER);
		
	}
	void HideGroudMosnter()
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}
	
	void ShowGroudMosnter()
	{
		transform.GetChild(0).gameObject.SetActive(true);
	}

}
