/*
 * Sets the player's road-following speed to 25 when PlayerNoumenon enters this trigger.
 */
using UnityEngine;

public class SpeedResetter : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon")
			Player.sharedPlayer().roadFollower.speed = 25;
	}
}
