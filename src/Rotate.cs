/*
 * Spins the object by speed each frame; with isStart set, spinning waits for a started, unpaused
 * player.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	
	public Vector3 speed;
	public bool isStart = true;
	
	void Update () {
		if(isStart) {
			if(Player.sharedPlayer() == null)
				return;
			if(Time.timeScale <= 0.01f)
				return ;
			// A dead player stops the spin unless a rebirth is underway.
			if(Player.sharedPlayer().crashDie || Player.sharedPlayer().fallDie) {
				if(!Player.sharedPlayer().rebirthManager.isRebirthing)
					return ;
			}
			if(Player.sharedPlayer().isStarted)
				this.transform.Rotate(speed);
		} else {
			this.transform.Rotate(speed);
		}	
	}
}
