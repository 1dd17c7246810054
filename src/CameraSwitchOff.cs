/*
 * When an object named PlayerNoumenon enters this trigger, the FollowCamera on the player's parent
 * is pointed at the scene object cameraTarget.
 */
using UnityEngine;

public class CameraSwitchOff : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "PlayerNoumenon")
		{
			FollowCamera cameratarget = Player.sharedPlayer().transform.parent.GetComponent<FollowCamera>();
			cameratarget.targetObject = GameObject.Find("cameraTarget");
		}
	}
}
