/*
 * When the object named PlayerNoumenon enters, ends the slope camera animation: in fever it clears
 * the player's slope time-scale flag, otherwise it restores Time.timeScale to 1.0.
 */
using UnityEngine;

public class FeverSlopeUpOutTrigger : MonoBehaviour {
	public bool isFever = true;

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.name == "PlayerNoumenon") 
		{
            if (isFever)
            {
			    Player.sharedPlayer().feverModeManager.PlayerOutEndCamerAnimation();
			    Player.sharedPlayer().slopeUpTimeScale = false;
            }else{
				Player.sharedPlayer().feverModeManager.PlayerOutEndCamerAnimationInNormal();
				Time.timeScale  = 1.0f;
            }
		}
	} 

}
