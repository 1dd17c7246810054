/*
 * Registers with the notification center for the rank show and hide notifications in Start.
 * RankShow and RankHide toggle the fourth child (index 3), so the object needs at least four
 * children.
 */
using UnityEngine;

public class PropertyControler : MonoBehaviour {

	// Use this for initialization
	void Start () {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_RANK_SHOW);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_RANK_HIDE);
	}
    void RankShow()
    {
        transform.GetChild(3).gameObject.SetActive(true);
    }

    void RankHide()
    {
        transform.GetChild(3).gameObject.SetActive(false);
    }
}
