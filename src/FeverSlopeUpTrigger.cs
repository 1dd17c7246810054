/*
 * Entry counterpart of FeverSlopeUpOutTrigger: when PlayerNoumenon enters, starts the end camera
 * animation; in fever it sets the player's slope time-scale flag, otherwise it speeds the game to
 * 1.1, which the out trigger returns to 1.0.
 */
using UnityEngine;

public class FeverSlopeUpTrigger : MonoBehaviour {
    public bool isFever = true;
	void OnTriggerEnter(Collider other)
	{

        if (other.gameObject.name == "PlayerNoumenon")
        {
            if (isFever)
            {
                Player.sharedPlayer().feverModeManager.PlayerComeEndCameraAnimation();
                Player.sharedPlayer().slopeUpTimeScale = true;
            }
            else
            {
                Player.sharedPlayer().feverModeManager.PlayerComeEndCameraAnimationInNormal();
                Time.timeScale = 1.1f;
            }
         
		}
	} 
    
}
