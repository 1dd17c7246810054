/*
 * Hides its own object in Awake, so its Start never runs.
 */
using UnityEngine;

public class SaleBtnShow : MonoBehaviour {
	
	void Awake(){
		this.gameObject.SetActive(false);
	}
	
	void Start () {
		
	}
}
