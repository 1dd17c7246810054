/*
 * Moves its object onto layer 20 at start; entering the trigger does nothing.
 */
using UnityEngine;

public class FallDemise : MonoBehaviour {
	void Start(){
        this.gameObject.layer = 20;
	}

    void OnTriggerEnter(Collider other)
    {
    }
}
