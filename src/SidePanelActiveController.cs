/*
 * Turns this object's first child on or off through SidePanelShow and SidePanelHide.
 */
using UnityEngine;

public class SidePanelActiveController : MonoBehaviour {

	void SidePanelShow() {
        transform.GetChild(0).gameObject.SetActive(true);	
	}

    void SidePanelHide()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
