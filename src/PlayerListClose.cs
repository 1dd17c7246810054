/*
 * Closes the enclosing panel: hides the parent, deactivates every child of the parent's first
 * child's first child, then posts INGAME_REFRESH_START_EFFECT.
 */
using UnityEngine;

public class PlayerListClose : MonoBehaviour {
	void OnClick() {
		Debug.Log("喵星人5号");
	}
	public void ClickThis(){
		transform.parent.gameObject.SetActive(false);
		// GetChild(0) needs the parent to have a first child, and that child its own first child.
		for(int i = 0;i < transform.parent.GetChild (0).GetChild (0).childCount;i++) {
			transform.parent.GetChild (0).GetChild (0).GetChild (i).gameObject.SetActive(false);
		}
		NotificationCenter.DefaultCenter.PostNotification( this, NotificationConstant.INGAME_REFRESH_START_EFFECT);
	}
}
