/*
 * When an object named PlayerNoumenon enters this trigger, the FollowCamera on the player's parent
 * is retargeted to the object cameraSwitchTarget.
 */
using UnityEngine;

public class CameraSwitchOn : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "PlayerNoumenon")
		{
			FollowCamera followCamera = Player.sharedPlayer().transform.parent.GetComponent<FollowCamera>();
			followCamera.targetObject = GameObject.Find("cameraSwitchTarget");
		}
	}
}
