/*
 * Matches colliders named PlayerNoumenon entering or leaving this trigger.
 */
using UnityEngine;

public class ReduceBloodForwardBumpBox : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name=="PlayerNoumenon"){
			
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.name=="PlayerNoumenon"){
			
		}
	}
}
