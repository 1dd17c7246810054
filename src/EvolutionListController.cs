/*
 * Registers with NotificationCenter for UI_EVOLUTION_LIST_SHOW at Start; EvolutionListShow shows
 * the list by activating the first child.
 */
using UnityEngine;

public class EvolutionListController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.UI_EVOLUTION_LIST_SHOW);
	}
	public void EvolutionListShow(){
		
		this.transform.GetChild (0).gameObject.SetActive(true);
	}
}
