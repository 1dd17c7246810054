/*
 * When the player body enters, moves the parent's auxiliary road at the player's current
 * road-follower speed.
 */
using UnityEngine;

public class FverAuxiliaryTrigger : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.name == "PlayerNoumenon")
		{
			transform.parent.GetComponent<FeverAuxiliaryRoadMover>().Move(Player.sharedPlayer().basicMovement.roadFollower.speed);
		}
	} 
}
