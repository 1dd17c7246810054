/*
 * Adds one to the player's jump-cliff stat when PlayerNoumenon enters this trigger, unless the
 * player is in success mode.
 */
using UnityEngine;
public class JumpCliffControll : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "PlayerNoumenon" &&  !Player.sharedPlayer().isSuccessMode)
		{
			Player.sharedPlayer().GetComponent<InGameStats>().UpdateStats(TaskService.TARGET_TYPE_JUMP_CLIFF,1);		
		}
	}
}
