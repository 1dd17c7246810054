/*
 * Answers movement-permission queries for the player from the shared player's fall-death flag and
 * its rebirth manager's rebirthing flag; position updates and movement type always return true.
 */
using UnityEngine;

public class PlayerBasicMovementStrategy : MonoBehaviour,BacicMovementStrategy
{	
	public bool GetCanEnterChildRoadPoint() {
		if (Player.sharedPlayer().rebirthManager.isRebirthing) {
			return true;
		}
		return false;
	}

	#region BacicMovementStrategy implementation

	

	public bool GetIsCanLerpToMid()
	{
		bool returnBool = true;
		// Lerping to mid is refused whenever the player has fallen to death or is rebirthing.
		if (Player.sharedPlayer().fallDie || Player.sharedPlayer().rebirthManager.isRebirthing) {
			returnBool = false;
		}
		else {
			returnBool = true;
		}		
		return returnBool;
	}

	public bool GetIsCanLerpToGroundLevel()
	{
		bool returnBool = true;
		// Refused only for a fall death outside rebirth, so rebirthing with fallDie still set
		// allows the ground-level lerp.
		if (Player.sharedPlayer().fallDie && !Player.sharedPlayer().rebirthManager.isRebirthing) {
			returnBool = false;
		}
		else {
			returnBool = true;
		}		
		return returnBool;
	}

	public bool GetIsCanUpdatePostion()
	{
		return true;
	}

	public bool GetMovementType() {
		return true;
	}

	#endregion	
}
