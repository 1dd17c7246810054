/*
 * Blocks swimming down while PlayerNoumenon is inside this trigger, and sets it back to allowed on
 * exit.
 */
using UnityEngine;

public class SwimDownForbidder : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon")
			Player.sharedPlayer ().SetCanSwimDown (false);
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon")
			Player.sharedPlayer ().SetCanSwimDown (true);
	}
}
